/// <summary>
/// Downloadable asset categories, numbered from 0 in declaration order, covering character, card,
/// background, effect and text resources.
/// </summary>
public enum AssetCategory
{
	Chara,
	Enemy,
	Test,
	CardListThum,
	CardStatus,
	CardStatusFlame,
	CardStand,
	CardFrameName,
	SCardFrameName,
	BushoName,
	GachaKeyVisual,
	Item,
	ItemMini,
	BattleBg,
	StoryBg,
	Still,
	EventKeyVisual,
	Banner,
	QuestSelectBg,
	Tips,
	Letter,
	Icon,
	BattleEffect,
	BattleCardSkillEffect,
	BattlePvPEnCardSkillEffect,
	MainMenuBackground,
	ChapterBG,
	ChapterList,
	ADVEffect,
	Tutorial,
	Text,
	ADVText
}
