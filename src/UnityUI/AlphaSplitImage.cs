using UnityEngine;
using UnityEngine.UI;

namespace UnityUI
{
	/// <summary>
	/// Shows one sprite of an AlphaSplitAtlas, by name, through the Image on the same object.
	/// The image is shown while this component is enabled.
	/// </summary>
	public class AlphaSplitImage : MonoBehaviour
	{
		[SerializeField]
		private AlphaSplitAtlas m_Atlas;

		private Image m_ShowingImage;

		public AlphaSplitAtlas Atlas
		{
			get { return m_Atlas; }
			set { m_Atlas = value; }
		}

		public Image ShowingImage
		{
			get
			{
				if (null == m_ShowingImage)
				{
					m_ShowingImage = GetComponent<Image>();
					if (null == m_ShowingImage)
					{
						m_ShowingImage = gameObject.AddComponent<Image>();
					}
				}
				return m_ShowingImage;
			}
		}

		private void OnEnable()
		{
			ShowingImage.enabled = true;
		}

		private void OnDisable()
		{
			ShowingImage.enabled = false;
		}

		/// <summary>
		/// Without an atlas, or when the atlas lacks the name, the image shows no sprite.
		/// </summary>
		public void SetSprite(string spriteName, bool nativeSize)
		{
			if (null == m_Atlas)
			{
				ShowingImage.SetSprite((Sprite)null, nativeSize);
				return;
			}
			ShowingImage.SetSprite(m_Atlas, spriteName, nativeSize);
		}
	}
}
