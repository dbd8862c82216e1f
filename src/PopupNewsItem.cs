/*
 * Fills one row of a news popup from an InfoEntry. Init sizes the category icon and the banner,
 * writes the title and start date, toggles the New badge and stores the row index on its button.
 * If the entry has an image path, Init starts a coroutine that downloads it relative to the API
 * base URL and passes the texture to SetBannerTexture, which wraps it in a sprite. Delete destroys
 * that texture.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class PopupNewsItem : MonoBehaviour
{
	private enum NewsCategory
	{
		None,
		Event,
		Important
	}

	private const string DateFormatKey="option_news_date_format";

	private const string DateFormatCloseKey="option_news_date_format_close";

	private const float BannerWidth=232f;

	[SerializeField]
	private RectTransform m_BaseRect;

	[SerializeField]
	private Image m_InfoIconImg;

	[SerializeField]
	private Text m_TitleTxt;

	[SerializeField]
	private Text m_StartTimeTxt;

	[SerializeField]
	private Image m_NewIconImg;

	[SerializeField]
	private Image m_BannerImg;

	[SerializeField]
	private MenuButtonContents m_ButtonContent;

	[SerializeField]
	private UnityUIAtlas m_Atlas;

	private Texture2D m_BannerTex;

	public void Init(int index,InfoEntry entry)
	{
		Vector2 sizeDelta=m_BaseRect.sizeDelta;
		Vector2 sizeDelta2=m_InfoIconImg.rectTransform.sizeDelta;
		// IconId 1 selects the event icon and 2 the important one; any other value, including 0,
		// sets the icon width to 0 so it takes no space.
		switch ((NewsCategory)entry.IconId)
		{
		case NewsCategory.Event:
			m_InfoIconImg.sprite=m_Atlas.GetSprite("nws_icon_event");
			sizeDelta2.x=40f;
			break;
		case NewsCategory.Important:
			m_InfoIconImg.sprite=m_Atlas.GetSprite("nws_icon_important");
			sizeDelta2.x=40f;
			break;
		default:
			sizeDelta2.x=0f;
			break;
		}
		m_InfoIconImg.rectTransform.sizeDelta=sizeDelta2;
		m_BaseRect.sizeDelta=sizeDelta;
		RectTransform component=m_BannerImg.GetComponent<RectTransform>();
		Vector2 sizeDelta3=component.sizeDelta;
		// The banner gets its full width as soon as the download starts, before a texture arrives;
		// with no image path its width is 0.
		if (!string.IsNullOrEmpty(entry.ImagePath))
		{
			StartCoroutine(LoadTexture(entry.ImagePath,OnTextureLoaded));
			sizeDelta3.x=BannerWidth;
		}
		else
		{
			sizeDelta3.x=0f;
		}
		component.sizeDelta=sizeDelta3;
		m_TitleTxt.text=entry.Title;
		StringBuilder stringBuilder=new StringBuilder();
		// The date text joins three catalog-driven pieces in order: StartTime formatted with the
		// catalog format string, then the weekday text, then the closing text.
		stringBuilder.Append(entry.StartTime.ToString(TextCatalog.GetText(DateFormatKey,string.Empty)));
		stringBuilder.Append(TextKeyResolver.ResolveWeekdayText(entry.StartTime.DayOfWeek));
		stringBuilder.Append(TextCatalog.GetText(DateFormatCloseKey,string.Empty));
		m_StartTimeTxt.text=stringBuilder.ToString();
		if (entry.NewFlag==0)
		{
			m_NewIconImg.gameObject.SetActive(false);
		}
		else
		{
			m_NewIconImg.gameObject.SetActive(true);
		}
		m_ButtonContent.buttonNum=index;
	}

	public void Delete()
	{
		Destroy(m_BannerTex);
		m_BannerTex=null;
	}

	private IEnumerator LoadTexture(string url,Action<object> onLoaded)
	{
		url=Api.GetURL()+url;
		WWW www=null;
		bool retried=false;
		// At most two requests are made: a first failure sets retried and loops once more, and a
		// second failure exits without calling onLoaded.
		while (true)
		{
			www=new WWW(url);
			while (!www.isDone)
			{
				yield return 0;
			}
			if (string.IsNullOrEmpty(www.error))
			{
				object texture=null;
				texture=www.texture;
				onLoaded(texture);
				www.Dispose();
				www=null;
				break;
			}
			www.Dispose();
			www=null;
			if (retried)
			{
				break;
			}
			retried=true;
		}
		retried=false;
	}

	private void OnTextureLoaded(object loaded)
	{
		SetBannerTexture(loaded as Texture2D);
	}

	private void SetBannerTexture(Texture2D texture)
	{
		m_BannerTex=texture;
		Rect rect=new Rect(0f,0f,m_BannerTex.width,m_BannerTex.height);
		// The rect covers the whole texture and the pivot is the sprite centre.
		Vector2 vector=new Vector2(0.5f,0.5f);
		Sprite sprite=Sprite.Create(m_BannerTex,rect,vector);
		m_BannerImg.sprite=sprite;
	}
}
