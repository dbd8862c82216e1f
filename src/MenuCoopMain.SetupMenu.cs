/*
 * Fills the co-op event menu from m_Data before it is shown. Score, next-reward points, rank,
 * event period and reward flags are written first. Then the personal reward card, the background
 * and, only during the event, the banner sprites are loaded one after another, with each loaded id
 * added to m_uKey. Finally the quest and story buttons are enabled or greyed out, and the screen
 * fades in.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;

public partial class MenuCoopMain : BaseMenu
{
	IEnumerator SetupMenu(System.Action onComplete)
	{
		// Wraps onComplete so a null callback is skipped; it runs only after the fade-in finishes,
		// not when the coroutine body ends.
		System.Action f_call = () =>
		{
			if (null != onComplete)
			{
				onComplete();
			}
		};

		// スコアと報酬表示の初期化
		m_PersonPointText.text = string.Format(TextCatalog.GetText(POINT_KEY_36, "{0}<size=36>pt</size>"), GameHelper.FormatWithThousands(m_Data.SecondaryBinding.Point));

		m_PersonNextPointText.text = string.Format(TextCatalog.GetText(POINT_KEY_24, string.Empty), GameHelper.FormatWithThousands(m_Data.SecondaryBinding.NextRewardNecessaryPoint));

		// While results are being aggregated, the aggregation text replaces the rank; otherwise a
		// rank of 0 is shown as "- " instead of a number.
		m_RankingText.text = m_Data.SecondaryBinding.AggregationFlg
			? TextCatalog.GetText(AGGREGATION_KEY, string.Empty)
			: string.Format(TextCatalog.GetText(RANK_KEY, string.Empty), m_Data.SecondaryBinding.Rank != 0ul ? GameHelper.FormatWithThousands(m_Data.SecondaryBinding.Rank) : "- "
			);

		m_EventPeriodText.text = m_Data.PrimaryBinding.EventTime;
		m_PersonRewardIcon.SetActive(m_Data.SecondaryBinding.ReceiveUserRewardFlg);
		m_RankingRewardIcon.SetActive(m_Data.SecondaryBinding.ReceiveRankingRewardFlg);
		m_BossButton.SetActive(m_Data.IsEnabled);

		//子要素？のチェック
		if (0 != m_PersonRewardParent.childCount)
		{
			//子要素が無くなるまでループ
			for (int i = 0; i < m_PersonRewardParent.childCount; i++)
			{
				//渡ったインスタンスは破棄される
				Object.Destroy(m_PersonRewardParent.GetChild(i).gameObject);
			}
		}
		// A PresentValue of 0 means no personal reward, so no reward card is created and the name is
		// cleared.
		if (0 == m_Data.SecondaryBinding.PresentValue)
		{
			//空文字突っ込む
			m_PersonRewardNameText.text = string.Empty;
		}
		//あり
		else
		{
			// 報酬カードの表示
			RewardItem f_item = Object.Instantiate(m_RewardPrefab, m_PersonRewardParent, false);
			// Yielding here makes the coroutine wait for the item sprite, so the reward card is
			// set up before the background load starts.
			yield return GameDataHub.LoadResourceSprite((AppStrings.ItemCategory)m_Data.SecondaryBinding.PresentType, m_Data.SecondaryBinding.PresentValue, (p_name, p_id, p_sprite) =>
			{
				//nameとキーを指定する
				f_item.Init(p_sprite, 0, (AppStrings.ItemCategory)m_Data.SecondaryBinding.PresentType, m_Data.SecondaryBinding.PresentValue);
				// The name line is the item name, a newline, the cross text, then the count
				// formatted by GameHelper.FormatWithThousands.
				m_PersonRewardNameText.text = p_name + "\n" + TextCatalog.GetText(CROSS_KEY, string.Empty) + GameHelper.FormatWithThousands(m_Data.SecondaryBinding.PresentCount);
				m_uKey.Add(p_id);
			});
		}
		yield return StartCoroutine(SpriteLoader.LoadBGSprite(m_Data.PrimaryBinding.BackgroundImage, (p_id, p_type, p_sprite) =>
		{
			m_BG.sprite = p_sprite;
			//Spriteのサイズを変える
			m_BG.SetNativeSize();
			m_uKey.Add(p_id);
		}));
		//期間中かどうか
		bool isTermTime = IsEventSession();
		// IsEventSession is read once, so the banner load, banner visibility and quest button all
		// agree.
		if (isTermTime == true)
		{
			yield return StartCoroutine(SpriteLoader.BJMEPCBGKEA(m_Data.PrimaryBinding.BannerImage, (p_id, p_type, p_sprite) =>
			{
				m_BannerImage.sprite = p_sprite;
				m_uKey.Add(p_id);
			}));
		}
		//if 期間中
		m_BannerImage.gameObject.SetActive(isTermTime);
		//期間中以外なら使用不可画像になる
		SpriteExtensions.SetSprite(m_QuestButton.image, isTermTime ? m_QuestButtonSprites[0] : m_QuestButtonSprites[1], false);
        // Outside the event, the quest button shows its second sprite and no longer takes clicks.
        m_QuestButton.enabled = isTermTime;

		m_StoryButton.enabled = m_Data.PrimaryBinding.IsOpenEventStory;
		SpriteExtensions.SetSprite(m_StoryButton.image, m_Data.PrimaryBinding.IsOpenEventStory ? m_StoryButtonSprites[0] : m_StoryButtonSprites[1], false);
        // A closed story keeps the label white but lowers alpha to 0.8, matching the disabled
        // button sprite.
        m_StoryButtonText.color = new Color
		{
			r = 1.0f,
			g = 1.0f,
			b = 1.0f,
			a = m_Data.PrimaryBinding.IsOpenEventStory ? 1.0f : 0.8f
		};

		//f_call取り出してCallするactionを渡す
		ScreenManager.FadeIn(() => { f_call(); });
	}
}
