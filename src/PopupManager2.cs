/*
 * Opens option-help popups that take no input from the caller. Each method asks InstantiatePopup
 * for a PopupOptionHelp using its own fixed key and a true or false flag, calls the parameterless
 * Open, and then adds the instance to the shared static openPopups collection. The builder keeps
 * only a reference to the latest popup it made, so after several calls in a row CreatedPopup
 * points at the last one. Unlike the description and still-filter contexts, there are no fields to
 * set before a call; the key and flag are the only things that vary.
 */
using UnityEngine;

/// <summary>
/// 開いているPopupの管理
/// </summary>
public partial class PopupManager : CommonBehaviour<PopupManager>
{
	private sealed partial class HelpPopupBuilder
	{
		/// <summary>
		/// Overwritten by every Show method. It is assigned before Open, so if Open throws it still
		/// refers to that instance even though openPopups never received it.
		/// </summary>
		internal PopupOptionHelp CreatedPopup;

		/// <summary>
		/// Passes true here. The methods in this builder split between true and false, and their
		/// bodies differ in nothing but that flag and the key.
		/// </summary>
		internal void ShowAchievementTypeHelp(PopupManager manager)
		{
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("achieveType", manager, true);
			// Open takes no arguments, so nothing from this builder reaches the popup except the
			// key and flag used to create it.
			CreatedPopup.Open();
			// Registering last keeps openPopups free of instances whose Open failed.
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowElnotecHelp(PopupManager manager)
		{
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("ElnotecMV_00", manager, true);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowBlankHelp(PopupManager manager)
		{
			// The key is two spaces, distinct from the single space in ShowSpaceHelp. It is passed
			// exactly as written, so changing its whitespace changes the key requested.
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("  ", manager, true);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowCoopBattleDataHelp(PopupManager manager)
		{
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("coopBattleData", manager, false);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowBackMenuHelp(PopupManager manager)
		{
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("back_menu", manager, true);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowResponseTypeHelp(PopupManager manager)
		{
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("response_type", manager, false);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowColorHelp(PopupManager manager)
		{
			// Same "_Color" key as ShowColorOptionHelp. This one passes false and that one true;
			// nothing else differs.
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("_Color", manager, false);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowWildcardHelp(PopupManager manager)
		{
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("*", manager, false);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowLevelHelp(PopupManager manager)
		{
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("level", manager, false);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowApiHealHelp(PopupManager manager)
		{
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("APIHeal", manager, true);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowBreakawayCardHelp(PopupManager manager)
		{
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("breakawayCardIDs", manager, true);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowHelpCardHelp(PopupManager manager)
		{
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("helpCardID", manager, false);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowSkillHelp(PopupManager manager)
		{
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("mst_skill", manager, false);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowZeroCodeHelp(PopupManager manager)
		{
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("0000", manager, false);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowOptionHelp(PopupManager manager)
		{
			// The key equals the PopupOptionHelp type name. DescriptionContext.ShowOptionHelpPopup
			// passes the same key with the flag false, but for a PopupDescription.
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("PopupOptionHelp", manager, false);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowSkillInfoHelp(PopupManager manager)
		{
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("skill_info", manager, false);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowDeckEmptyHelp(PopupManager manager)
		{
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("unitedit_deck_empty_text", manager, true);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowIdHelp(PopupManager manager)
		{
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("id", manager, true);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowFilterHelp(PopupManager manager)
		{
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("common_filter", manager, false);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowGachaConfirmHelp(PopupManager manager)
		{
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("gacha_consume_confirm_popup_title", manager, true);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowTroopSelectHelp(PopupManager manager)
		{
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("battlemenu_troopselect_non_card", manager, false);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowServerHelp(PopupManager manager)
		{
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("Server_", manager, true);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowReceiveTypeHelp(PopupManager manager)
		{
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("receive_type", manager, true);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowFadeHelp(PopupManager manager)
		{
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("fade", manager, false);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowExpHelp(PopupManager manager)
		{
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("exp", manager, true);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowCardStatusHelp(PopupManager manager)
		{
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("cardStatus", manager, false);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowEnemyIdHelp(PopupManager manager)
		{
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("mst_enemy_id", manager, true);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowColorOptionHelp(PopupManager manager)
		{
			// Repeats ShowColorHelp's key with the flag set to true.
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("_Color", manager, true);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowSpaceHelp(PopupManager manager)
		{
			// A single-space key, kept apart from ShowBlankHelp's two-space key.
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>(" ", manager, false);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowStartTimeHelp(PopupManager manager)
		{
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("start_time", manager, false);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowPasswordHelp(PopupManager manager)
		{
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("password", manager, true);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowStoryMenuHelp(PopupManager manager)
		{
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("menu_com_title_story", manager, false);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowBossGeneratorHelp(PopupManager manager)
		{
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("eventRaid/bossGenerator", manager, false);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowBgmPlayHelp(PopupManager manager)
		{
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("bgm_play", manager, false);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}

		internal void ShowMagicQuartzHelp(PopupManager manager)
		{
			// Last of the help builders. A new one repeats these three steps with its own key and
			// flag, and keeps the Add call after Open.
			CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("skinship_magic_quartz_green", manager, false);
			CreatedPopup.Open();
			PopupManager.openPopups.Add(CreatedPopup);
		}
	}
}
