/*
 * Fills a list item's explanation text and two rows of per-rarity rate labels: a normal row and a
 * decision row. Init resets every normal rate to "0%", and DecisionInit hides every decision
 * label, so afterwards only rarities passed to SetDecisionRateLbl appear.
 */
using UnityEngine;
using UnityEngine.UI;

public class GachaDecisionDisChargeRareTypeListItem : MonoBehaviour
{
	[SerializeField] Text m_ExplinLbl;

	[SerializeField] GachaDisChargeRareTypeLbl m_DecisionRareTypeLbls;
	[SerializeField] GachaDisChargeRareTypeLbl m_RareTypeLbls;

	const string DefaultStr = "0%";

	public void SetNormalRateLbl( System.Int32 rareType, string rateText)
	{
		// rareType is 1-based: rareType 1 writes index 0, and 0 or a value past the array length
		// throws.
		m_RareTypeLbls.m_RareValueLbls[rareType-1].text = rateText;
	}

	public void SetDecisionRateLbl( System.Int32 rareType, string rateText)
	{
		m_DecisionRareTypeLbls.m_RareValueLbls[rareType-1].text = rateText;
		m_DecisionRareTypeLbls.m_RareNameLbls[rareType-1].gameObject.SetActive(true);
		m_DecisionRareTypeLbls.m_RareValueLbls[rareType-1].gameObject.SetActive(true);
	}

	public void Init()
	{
		for(int i = 0; i < m_RareTypeLbls.m_RareValueLbls.Length; i++)
		{
			m_RareTypeLbls.m_RareValueLbls[i].text = DefaultStr;
		}
	}

	public void DecisionInit()
	{
		// The bound comes from the name array, so the value array must be at least as long.
		for(int i = 0; i < m_DecisionRareTypeLbls.m_RareNameLbls.Length; i++)
		{
			m_DecisionRareTypeLbls.m_RareNameLbls[i].gameObject.SetActive(false);
			m_DecisionRareTypeLbls.m_RareValueLbls[i].gameObject.SetActive(false);
		}
	}

	public void SetExplain( string explainText)
	{
		m_ExplinLbl.text = explainText;
	}
}
