/*
 * Shows a shortage popup with a formatted count; any button plays a sound and closes it, and
 * result 1 also opens the shop once the popup is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// キユーブ不足
/// </summary>
public class PopupLackCube : PopupBase
{
	[SerializeField]
	[Header("--不足数")]
	private Text m_LackText;

	private static readonly string COMMON_ITEM_COUNT_LABEL = "common_item_count_ko";

	public void Init( string message , int count )
	{
		this.m_LackText.text = string.Format( TextCatalog.GetText( PopupLackCube.COMMON_ITEM_COUNT_LABEL , string.Empty ) , count );

		base.Open( message , () => { this.OnButtonClicked( 0 ); });
	}

	protected override void OnButtonClicked( int result )
	{
		SoundManager.PlaySE( 2u , false );
		base.OnButtonClicked( result );

		if( result == 1 )
		{
			// Subscribed before OnEnter closes the popup, so the shop opens only after
			// destruction.
			Destroyed += ( popup ) => { ShopManager.OpenShop(); };
		}

		this.OnEnter();
	}

	public void OnEnter()
	{
		SoundManager.PlaySE( 6u , false );
		Close();
	}
}
