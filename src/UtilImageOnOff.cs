/*
 * Switches a group of UI images and optional labels between two preset looks: ImageSet picks the
 * on or off array, and ApplyImageSet gives each entry its sprite and, when a label is set, its
 * menu text and colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class UtilImageOnOff : MonoBehaviour
{
	[SerializeField] private UtilImageOnOff.stImageSet[] OnImage;
	[SerializeField] private UtilImageOnOff.stImageSet[] OffImage;

	[System.Serializable]
	public class stImageSet
	{
		public Image m_TargetImg;
		public Sprite m_RegistSpr;
		public DownLoadTextGUI m_RegistTxt;
		public string m_RegistTxtKey;
		public Color32 m_RegistCLTxt;
	}

	public void ImageSet(bool isOn)
	{
		if (isOn)
		{
			this.ApplyImageSet(this.OnImage);
		}
		else
		{
			this.ApplyImageSet(this.OffImage);
		}
	}

	private void ApplyImageSet(UtilImageOnOff.stImageSet[] imageSets)
	{
		for (int i = 0; i < imageSets.Length; i++)
		{
			imageSets[i].m_TargetImg.sprite = imageSets[i].m_RegistSpr;
			// Entries without a label change only their sprite, and their text key and colour go
			// unused.
			if (imageSets[i].m_RegistTxt != null)
			{
				imageSets[i].m_RegistTxt.TextComponent.text = TextCatalog.GetText(TextCategory.Menu, imageSets[i].m_RegistTxtKey, string.Empty);
				imageSets[i].m_RegistTxt.TextComponent.color = imageSets[i].m_RegistCLTxt;
			}
		}
	}
}
