/*
 * Nests four private enums in the partial ProfilePageMenu class, so only code within that class
 * can use them.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class ProfilePageMenu : BaseMenu
{
	/// <summary>
	/// Numbering starts at 1, so a default zero value matches no named mode.
	/// </summary>
	private enum NameChangeMode
	{
		USERNAME = 1,
		USERNICKNAME = 2,
		NICKNAME = 3,
		ADD_HELPER_MAX_MSG = 4,
	};
	private enum MenuCategory
	{
		Friend = 1,
		User = 2,
	};
	private enum FollowState
	{
		Follow = 1,
		FollowRelease = 2,
	};
	/// <summary>
	/// Numbering starts at 0 here, so the default value is Left.
	/// </summary>
	private enum TextAlignment
	{
		Left = 0,
		Center = 1,
		Right = 2,
	}
}
