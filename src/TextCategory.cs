/// <summary>
/// Text categories; Length, value 6, follows the six categories.
/// </summary>
public enum TextCategory
{
	TutorialText,
	Menu,
	BattleMenu,
	Option,
	Tips,
	PushNotification,
	Length
}
