/*
 * Drives the home screen and the menus reached from it through a GameRun, checking both what the
 * screens show and what the server state holds afterwards. Each test runs inside Fresh.Run and
 * starts from Home(), which leaves the first-visit news closed. It then seeds users, follows,
 * presents or raid points straight into run.Server.State before opening a screen. Screen handlers
 * are invoked by name through GameRun.Call, and each step that opens or closes something is
 * followed by run.Expect on the resulting screen, usually also requiring the fade to be over, so
 * the next call reaches a screen that has finished switching. Top returns to home between
 * sub-menus.
 */
using System;
using System.Linq;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
	/// <summary>The menus part: the home screen and its sub-menus, friends and profiles, the present
	/// box, missions, options, event stories and the raid ranking.</summary>
	public class MenusTests
	{
		/// <summary>At home, set up: the first visit opens the news by itself, which is then closed.</summary>
		private static GameRun Home()
		{
			// The first visit to home opens the news popup on its own, so it has to be seen and
			// closed before a test touches the home buttons; otherwise it would sit over every
			// later step.
			GameRun run = GameRun.AtHome();
			run.Expect(() => GameRun.Live<PopupNews>() != null, "the news of the first visit");
			GameRun.Call(GameRun.Live<PopupNews>(), "OnClose");
			run.Expect(() => GameRun.Live<PopupNews>() == null, "the news closed");
			return run;
		}

		/// <summary>The common Top button: back to a home that is set up again.</summary>
		private static void Top(GameRun run)
		{
			// Open popups are closed first so the Top handler reaches the menu beneath them; the
			// last BaseMenu found is the one handed the OnMoveTop call.
			foreach (PopupBase popup in Object.FindObjectsOfType<PopupBase>()) popup.Close();
			GameRun.Call(Object.FindObjectsOfType<BaseMenu>().Last(), "OnMoveTop");
			// Home counts as reached only once MainMenu is live and the fade is over, so the next
			// call lands on a settled screen.
			run.Expect(() => GameRun.Live<MainMenu>() != null && !ScreenManager.IsFadeout(), "home again");
		}

		/// <summary>
		/// The player is the first user in the server state; every helper that seeds data for the
		/// player goes through this.
		/// </summary>
		private static User Me(GameRun run) { return run.Server.State.Users[0]; }

		private static User Other(GameRun run, string name, int level)
		{
			// Creates a further user on the server state, to appear in friend lists, searches and
			// rankings.
			User user = run.Server.State.Create(DateTime.Now);
			user.UserName = name;
			user.Level = level;
			// Login time is set back by as many hours as the level, so a higher level also means
			// longer away: Ben at level 12 last logged in 12 hours ago, Aki at level 5 only 5
			// hours ago. Sorting by level and by last login therefore agree unless a test
			// overrides this.
			user.LastLoginTime = DateTime.Now.AddHours(-level);
			return user;
		}

		private static void Follow(User user, User other)
		{
			// Follows are one-way: the friend tests read this entry back as a row in user's follow
			// tab and a row in other's follower tab.
			user.Follows.Add(new FollowEntry { UserId = other.UserId, Since = DateTime.Now });
		}

		/// <summary>The first text of each row (the name).</summary>
		private static string Names<T>(Component list) where T : Component
		{
			// Joins the first text of each row component under list with commas, giving strings
			// such as "Ben,Aki" that check both which rows are present and their order.
			return string.Join(",", list.GetComponentsInChildren<T>().Select(r => GameRun.Texts(r)[0]));
		}

		private static string Popup<T>(GameRun run) where T : PopupBase
		{
			// Requires the popup to be live first, then returns all its texts as one line for
			// substring checks.
			run.Expect(() => GameRun.Live<T>() != null, typeof(T).Name);
			return GameRun.TextLine(GameRun.Live<T>());
		}

		/// <summary>The message popup's OK, until it has gone.</summary>
		private static void Ok(GameRun run)
		{
			// Presses OK and then requires the message to be gone, so the next call does not land
			// on the dialog.
			GameRun.Call(GameRun.Live<PopupCommonConfirmMessage>(), "OnClickOk");
			run.Expect(() => GameRun.Live<PopupCommonConfirmMessage>() == null, "message closed");
		}

		/// <summary>The option popup's item (PopupOptionMain.OptionMenuItem) opens its screen.</summary>
		private static T FromOptions<T>(GameRun run, int item) where T : BaseMenu
		{
			// Info button 1 opens the option popup; item is the entry passed to its
			// OnButtonClicked, as used below: 7 for the friend list, 2 for the player's own
			// profile, 1 for game options, 4 for the item list and 8 for credits.
			GameRun.Call(GameRun.Live<MainMenu>(), "OnClickInfoButton", 1);
			run.Expect(() => GameRun.Live<PopupOptionMain>() != null, "option popup");
			GameRun.Call(GameRun.Live<PopupOptionMain>(), "OnButtonClicked", item);
			run.Expect(() => GameRun.Live<T>() != null && !ScreenManager.IsFadeout(), typeof(T).Name);
			return GameRun.Live<T>();
		}

		[Fact]
		public void HomeShowsItsDataAndEachButtonOpensItsSubMenu()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = Home())
				{
					MainMenu home = GameRun.Live<MainMenu>();
					// Banner type 1 pages at the bottom; the others are the top cheer banners.
					Assert.Equal(2, GameRun.Field<MenuBannerList>(home, "m_BottomBannerList").GetComponentsInChildren<MenuButtonContents>().Length);
					Assert.Equal(1, GameRun.Field<MenuBannerList>(home, "m_TopBannerList").GetComponentsInChildren<MenuButtonContents>().Length);
					// The badges reflect the seeded new player: presents not yet received, two
					// claimable daily missions and level 1.
					Assert.True(GameRun.Field<GameObject>(home, "m_PresentBadge").activeSelf);
					Assert.Equal("2", GameRun.Field<Text>(home, "m_MissionBadgeNum").text);
					Assert.Equal("1", GameRun.Field<Text>(GameRun.Field<MainMenuHeader>(home, "m_MainMenuHeader"), "m_Levellbl").text);

					Type[] main = { typeof(StoryMenuSelect), typeof(GachaMenu), typeof(CardSelectBase), typeof(MenuBattleSelect) };
					Type[] info = { typeof(UnitEdit), typeof(PopupOptionMain), typeof(PresentBoxMenu), typeof(MissionMenuDaily), typeof(PopupNews), typeof(MenuStoryCorrelation) };
					// Handlers are called along each array by index: index i of a handler must
					// open the type at opens[i]. One extra frame then runs on the opened screen
					// and Top brings home back before the next index.
					foreach ((string handler, Type[] opens) in new[] { ("OnClickMainMenu", main), ("OnClickInfoButton", info) })
						for (int i = 0; i < opens.Length; i++)
						{
							GameRun.Call(GameRun.Live<MainMenu>(), handler, i);
							run.Expect(() => Object.FindObjectsOfType(opens[i]).Length > 0 && !ScreenManager.IsFadeout(), handler + " " + i + " opens " + opens[i].Name);
							run.Run(1);
							Top(run);
						}

					// Back home, the news icon tells of the notices not read yet.
					Assert.True(GameRun.Field<GameObject>(GameRun.Live<MainMenu>(), "m_NewsIcon").activeSelf);
					// Back home, the commander says one of the server's lines, not a default one.
					MainMenuCommanderSet commander = GameRun.Field<MainMenuCommanderSet>(GameRun.Live<MainMenu>(), "m_CommanderSet");
					string line = GameRun.Field<Text>(commander, "m_CommanderSeriflbl").text;
					Assert.NotEqual("", line);
					Assert.DoesNotContain(line, GameRun.Field<string[]>(commander, "m_DefaultSerif"));
					// Home hides the common header, its last menu's title with it.
					Assert.False(GameRun.Field<Text>(GameRun.Live<CommonUI>(), "m_MenuTitle").gameObject.activeInHierarchy);
				}
			});
		}

		[Fact]
		public void EventNoticeShowsOnceThenHome()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = Home())
				{
					// Clearing the viewed ids makes the event notice unseen again, and OnMoveTop
					// re-enters home so that the notice check runs.
					Me(run).ViewedEventNoticeIds.Clear();
					GameRun.Call(GameRun.Live<MainMenu>(), "OnMoveTop");
					run.Expect(() => GameRun.Live<EventAnnounce>() != null, "event notice");
					GameRun.Call(GameRun.Live<EventAnnounce>(), "OnClickEnd");
					run.Expect(() => GameRun.Live<MainMenu>() != null && !ScreenManager.IsFadeout(), "home after the notice");
					// Closing the notice records it as viewed on the server, and notice 1 is then
					// the only id stored.
					Assert.Equal(new uint[] { 1 }, Me(run).ViewedEventNoticeIds);

					// Seen once, the notice does not come back.
					Top(run);
					// Three frames give the notice time to appear if it were going to; the
					// assertions then require home with no notice.
					run.Run(3);
					Assert.Null(GameRun.Live<EventAnnounce>());
					Assert.NotNull(GameRun.Live<MainMenu>());
				}
			});
		}

		[Fact]
		public void FriendListTabsSortAndRowOpensTheProfile()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = Home())
				{
					// Aki and Ben are followed by the player and Cho follows the player, so the
					// follow tab holds two rows and the follower tab one.
					User aki = Other(run, "Aki", 5), ben = Other(run, "Ben", 12), cho = Other(run, "Cho", 8);
					Follow(Me(run), aki);
					Follow(Me(run), ben);
					Follow(cho, Me(run));
					FriendListMenu friends = FromOptions<FriendListMenu>(run, 7);
					run.Run(1);
					// The follow tab first, by level, highest first.
					Assert.Equal("Ben,Aki", Names<FriendListItem>(friends));
					// Tab 0 is the follower list and tab 1 the follow list, as the fields read
					// after each switch show.
					GameRun.Call(friends, "SwitchTab", 0);
					run.Run(1);
					Assert.Equal("Cho", Names<FriendListItem>(GameRun.Field<ItemListCreator>(friends, "m_FollowerList")));
					GameRun.Call(friends, "SwitchTab", 1);
					// OnSortOrder turns the direction to ascending, so Aki at level 5 comes before
					// Ben at level 12.
					GameRun.Call(friends, "OnSortOrder");
					run.Run(1);
					Assert.Equal("Aki,Ben", Names<FriendListItem>(GameRun.Field<ItemListCreator>(friends, "m_FollowList")));
					// By last login, in the same (now ascending) order: the longest away first.
					GameRun.Call(friends, "OnSortPopup");
					run.Expect(() => GameRun.Live<PopupFriendListSort>() != null, "sort popup");
					// Key 2 is last login. Ben's login is 12 hours back and Aki's 5, so in the
					// ascending order Ben leads.
					GameRun.Call(GameRun.Live<PopupFriendListSort>(), "OnClick", 2);
					run.Expect(() => GameRun.Live<PopupFriendListSort>() == null, "sort popup closed");
					run.Run(1);
					Assert.Equal("Ben,Aki", Names<FriendListItem>(GameRun.Field<ItemListCreator>(friends, "m_FollowList")));

					// The first row is now Ben, so the profile opened must show Ben as its first
					// text.
					GameRun.Call(friends.GetComponentsInChildren<FriendListItem>().First(), "OnClickItem");
					run.Expect(() => GameRun.Live<ProfilePageMenu>() != null && !ScreenManager.IsFadeout(), "Ben's profile");
					run.Run(1);
					Assert.Equal("Ben", GameRun.Texts(GameRun.Live<ProfilePageMenu>())[0]);
				}
			});
		}

		[Fact]
		public void SortOrderTurnedTwiceSortsAsAtFirstOnEachTab()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = Home())
				{
					// Both users follow the player and are followed by the player, so each tab
					// lists the same two and can be checked for the same order.
					User aki = Other(run, "Aki", 5), ben = Other(run, "Ben", 12);
					Follow(Me(run), aki);
					Follow(Me(run), ben);
					Follow(aki, Me(run));
					Follow(ben, Me(run));
					FriendListMenu friends = FromOptions<FriendListMenu>(run, 7);
					// The follow tab (1) is checked first, then the follower tab (0); each has its
					// own list creator but shares the one sort popup.
					foreach (int tab in new[] { 1, 0 })
					{
						GameRun.Call(friends, "SwitchTab", tab);
						run.Run(1);
						ItemListCreator list = GameRun.Field<ItemListCreator>(friends, tab == 1 ? "m_FollowList" : "m_FollowerList");
						Assert.Equal("Ben,Aki", Names<FriendListItem>(list));
						// Turned over and back, then sorted by level: the highest first, as at first.
						GameRun.Call(friends, "ToggleSortDirection");
						GameRun.Call(friends, "ToggleSortDirection");
						GameRun.Call(friends, "OnSortPopup");
						run.Expect(() => GameRun.Live<PopupFriendListSort>() != null, "sort popup");
						// Key 1 is level; after the two toggles the direction is back where it
						// began, so highest first again gives Ben,Aki.
						GameRun.Call(GameRun.Live<PopupFriendListSort>(), "OnClick", 1);
						run.Expect(() => GameRun.Live<PopupFriendListSort>() == null, "sort popup closed");
						run.Run(1);
						Assert.Equal("Ben,Aki", Names<FriendListItem>(list));
					}
				}
			});
		}

		[Fact]
		public void FilterPopupSortsTheFollowListByTheChosenKey()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = Home())
				{
					User aki = Other(run, "Aki", 5), ben = Other(run, "Ben", 12), cho = Other(run, "Cho", 8);
					// Ben's login is moved to now, so login order (Ben now, Aki 5 hours back, Cho
					// 8) differs from level order (Ben 12, Cho 8, Aki 5), and the two keys give
					// different rows.
					ben.LastLoginTime = DateTime.Now;
					foreach (User other in new[] { aki, ben, cho }) Follow(Me(run), other);
					FriendListMenu friends = FromOptions<FriendListMenu>(run, 7);
					run.Run(1);
					ItemListCreator list = GameRun.Field<ItemListCreator>(friends, "m_FollowList");
					// By last login, the latest first; then by level, the highest first.
					foreach ((int key, string names) in new[] { (2, "Ben,Aki,Cho"), (1, "Ben,Cho,Aki") })
					{
						// OpenFilterPopup opens the same sort popup as OnSortPopup; the key picked
						// there sets the order of the follow list.
						GameRun.Call(friends, "OpenFilterPopup");
						run.Expect(() => GameRun.Live<PopupFriendListSort>() != null, "sort popup");
						GameRun.Call(GameRun.Live<PopupFriendListSort>(), "OnClick", key);
						run.Expect(() => GameRun.Live<PopupFriendListSort>() == null, "sort popup closed");
						run.Run(1);
						Assert.Equal(names, Names<FriendListItem>(list));
					}
				}
			});
		}

		[Fact]
		public void FriendListSortedWhileIconsLoadShowsEachRowsOwnIcon()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = Home())
				{
					// Seven leader cards are spread over thirty users by i % 7, so neighbouring
					// rows carry different icons and a row showing a neighbour's icon would fail.
					uint[] cards = { 101001, 102001, 201001, 301001, 401001, 501001, 601001 };
					for (int i = 0; i < 30; i++)
					{
						User other = Other(run, "U" + i, i + 1);
						other.LeaderCardId = cards[i % cards.Length];
						Follow(Me(run), other);
						// Each user also follows the player back, so both tabs hold all thirty and
						// have rows past the first page.
						Follow(other, Me(run));
					}
					// Each tab is turned over while the icons past its first page still load.
					foreach (int tab in new[] { 1, 0 })
					{
						// The friend list is opened anew for each tab, since Top at the end of
						// each pass leaves it.
						FriendListMenu friends = FromOptions<FriendListMenu>(run, 7);
						GameRun.Call(friends, "SwitchTab", tab);
						// Turning the order right after the switch re-sorts the rows while their
						// icons are still loading; 30 frames then let the icons arrive.
						GameRun.Call(friends, "OnSortOrder");
						run.Run(30);
						ItemListCreator list = GameRun.Field<ItemListCreator>(friends, tab == 1 ? "m_FollowList" : "m_FollowerList");
						foreach (FriendListItem row in list.GetComponentsInChildren<FriendListItem>())
						{
							Image thumbnail = GameRun.Field<Image>(GameRun.Field<BattleCardThum>(row, "m_CardThumnail"), "m_CardThum");
							// The expected sprite name is built from the row's own card id, padded
							// by D9 to nine digits, so card 101001 expects ca_thum_000101001.
							Assert.Equal("ca_thum_" + GameRun.Field<UserSummary>(row, "m_FriendData").MstCardId.ToString("D9"), thumbnail.sprite.name);
						}
						Top(run);
					}
				}
			});
		}

		[Fact]
		public void FriendSearchRefusesUnknownIdsAndFollowsTheOneFound()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = Home())
				{
					// Cho exists but is not followed, so a search for Cho's id can offer to
					// follow.
					User cho = Other(run, "Cho", 8);
					GameRun.Call(FromOptions<FriendListMenu>(run, 7), "OnUserSerach");
					run.Expect(() => GameRun.Live<FriendSearchMenu>() != null && !ScreenManager.IsFadeout(), "search");
					FriendSearchMenu search = GameRun.Live<FriendSearchMenu>();
					InputField id = GameRun.Field<InputField>(search, "m_TextInputField");

					// An id that matches no player yields the not-found message, which OK must
					// close before the next search.
					id.text = "1";
					GameRun.Call(search, "OnSearch");
					Assert.Contains("見つかりませんでした", Popup<PopupCommonConfirmMessage>(run));
					Ok(run);

					// Searching by Cho's player id shows a result popup that starts with the name
					// and the level.
					id.text = cho.PlayerId;
					GameRun.Call(search, "OnSearch");
					Assert.StartsWith("Cho | 8", Popup<PopupFriendSearchResult>(run));
					GameRun.Call(GameRun.Live<PopupFriendSearchResult>(), "OnFollow");
					Assert.Equal("", Popup<PopupCommonConfirmMessage>(run)); // the code's default: its keys are hidden names with no row
					// The follow is checked on the server state, not on the screen.
					Assert.True(Me(run).IsFollowing(cho.UserId));
				}
			});
		}

		[Fact]
		public void ProfileFollowsReleasesAndChangesNames()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = Home())
				{
					User aki = Other(run, "Aki", 5);
					Follow(Me(run), aki);
					FriendListMenu friends = FromOptions<FriendListMenu>(run, 7);
					run.Run(1);
					GameRun.Call(friends.GetComponentsInChildren<FriendListItem>().First(), "OnClickItem");
					run.Expect(() => GameRun.Live<ProfilePageMenu>() != null && !ScreenManager.IsFadeout(), "Aki's profile");
					run.Run(1);
					ProfilePageMenu profile = GameRun.Live<ProfilePageMenu>();
					// Aki starts followed, so the first press releases and the second follows
					// again; each press shows a message to close before the server state is
					// checked.
					foreach (bool following in new[] { false, true })
					{
						GameRun.Call(profile, "OnFollowAndRelease");
						Assert.Equal("", Popup<PopupCommonConfirmMessage>(run));
						Ok(run);
						Assert.Equal(following, Me(run).IsFollowing(aki.UserId));
					}

					Top(run);
					// Option item 2 opens the player's own profile, with the name and nickname
					// fields.
					profile = FromOptions<ProfilePageMenu>(run, 2);
					run.Run(1);
					UserProfilePageUI ui = GameRun.Field<UserProfilePageUI>(profile, "m_UserProfileUI");
					// An empty name is refused with a message about its length, and the stored
					// name stays Taro, the seeded player's name.
					ui.m_UserNameInput.text = "";
					GameRun.Call(profile, "OnUserNameChangeBtn");
					Assert.Contains("1文字以上10文字以内", Popup<PopupCommonConfirmMessage>(run));
					Ok(run);
					Assert.Equal("Taro", Me(run).UserName);

					// A valid name shows a message to close; the nickname change after it is
					// awaited on the server, and the name set before it has to be kept.
					ui.m_UserNameInput.text = "Jiro";
					GameRun.Call(profile, "OnUserNameChangeBtn");
					Assert.Equal("", Popup<PopupCommonConfirmMessage>(run));
					Ok(run);
					ui.m_UserNickNameInput.text = "Jii";
					GameRun.Call(profile, "OnUserNickNameChangeBtn");
					run.Expect(() => Me(run).UserNickname == "Jii", "nickname changed");
					Assert.Equal("Jiro", Me(run).UserName);
				}
			});
		}

		[Fact]
		public void PresentBoxSortsFiltersAndReceives()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = Home())
				{
					// A raid item (AppStrings.ItemCategory.ItemRaid) of the BP recovery item, beside the welcome ones.
					run.Server.State.GivePresent(Me(run), 12, 20, 1, "raid", DateTime.Now);
					GameRun.Call(GameRun.Live<MainMenu>(), "OnClickInfoButton", 2);
					run.Expect(() => GameRun.Live<PresentBoxList>() != null && !ScreenManager.IsFadeout(), "present box");
					PresentBoxList box = GameRun.Live<PresentBoxList>();
					run.Run(1);
					Assert.Equal("BP回復薬×1,豊臣秀吉×1,BP回復薬×3,戦刻石×50", Names<PresentBoxListItem>(box));
					// The raid item must reuse the sprite id of the ordinary item entry, so both
					// categories show one icon.
					PresentBoxListItemData raid = box.m_ListItemsData.Single(d => d.ePresentType == AppStrings.ItemCategory.ItemRaid);
					Assert.Equal(box.m_ListItemsData.Single(d => d.ePresentType == AppStrings.ItemCategory.Item).m_ulSpriteId, raid.m_ulSpriteId);
					// Each present shows its icon, the card's too (the card hides only the item image's frame).
					Assert.Equal(4, box.GetComponentsInChildren<RewardItem>().Length);
					// Switching to new-old reverses the four rows exactly.
					GameRun.Call(box, "OnSortListNewOld");
					run.Run(1);
					Assert.Equal("戦刻石×50,BP回復薬×3,豊臣秀吉×1,BP回復薬×1", Names<PresentBoxListItem>(box));
					// One step of the type filter leaves only the card present.
					GameRun.Call(box, "OnFilterListType");
					run.Run(1);
					Assert.Equal("豊臣秀吉×1", Names<PresentBoxListItem>(box));

					// Receiving the card marks exactly one present received and adds card 102001
					// to the player's cards.
					GameRun.Call(box.GetComponentsInChildren<PresentBoxListItem>().First(), "OnReceive");
					Assert.Contains("豊臣秀吉×1", Popup<PopupMultiSelect>(run));
					Assert.Equal(1, Me(run).Presents.Count(p => p.ReceivedAt != null));
					Assert.Contains(Me(run).Cards, c => c.MstCardId == 102001);

					// The type filter is stepped five more times, and the popup left from the
					// single receive is closed before receiving the rest.
					for (int i = 0; i < 5; i++) GameRun.Call(box, "OnFilterListType");
					run.Run(1);
					GameRun.Call(GameRun.Live<PopupMultiSelect>(), "OnButtonClicked", 0);
					run.Expect(() => GameRun.Live<PopupMultiSelect>() == null, "popup closed");
					GameRun.Call(box, "OnAllReceive");
					// Receive-all shows a popup, after which every present on the server has a
					// received time.
					Popup<PopupMultiSelect>(run);
					Assert.True(Me(run).Presents.All(p => p.ReceivedAt != null));
					// The box tab is on (as the prefab has it); turning it off shows the history.
					Toggle boxTab = GameRun.Field<Toggle>(box, "m_TgglNotReceive");
					// Setting on then off makes the toggle change even when it was already on, so
					// the history view is shown; it must list all four received presents.
					boxTab.isOn = true;
					boxTab.isOn = false;
					run.Run(2);
					Assert.Equal(4, box.GetComponentsInChildren<PresentBoxListItem>().Length);
				}
			});
		}

		[Fact]
		public void MissionsClaimTheirRewards()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = Home())
				{
					GameRun.Call(GameRun.Live<MainMenu>(), "OnClickInfoButton", 3);
					run.Expect(() => GameRun.Live<MissionMenuDaily>() != null && !ScreenManager.IsFadeout(), "daily missions");
					MissionMenuDaily daily = GameRun.Live<MissionMenuDaily>();
					// The screen's item array must hold exactly the daily mission items on screen,
					// in the same order that FindObjectsOfType returns them.
					Assert.Equal(GameRun.Field<MissionItemDaily[]>(daily, "m_MissionItems"), Object.FindObjectsOfType<MissionItemDaily>());
					Assert.Equal(2, GameRun.Field<MissionItemDaily[]>(daily, "m_MissionItems").Count(m => m.canGetReward));
					// Collective claiming takes both claimable missions at once: the popup shows a
					// reward and ids 1 and 2 are stored, sorted here because the stored order is
					// not checked.
					GameRun.Call(daily, "OnClickGetCollectively");
					Assert.Contains("ガチャポイント×10", Popup<PopupMultiSelect>(run));
					Assert.Equal(new uint[] { 1, 2 }, Me(run).DailyMissionReceived.OrderBy(x => x));
					Assert.DoesNotContain(GameRun.Field<MissionItemDaily[]>(daily, "m_MissionItems"), m => m.canGetReward);
					// A row received or not yet reached shows no claim button.
					Assert.DoesNotContain(GameRun.Field<MissionItemDaily[]>(daily, "m_MissionItems"), m => GameRun.Field<Button>(m, "m_GetButton").IsActive());

					// Left open since a login yesterday: back home, the day's login counts.
					Me(run).LastLoginTime = DateTime.Now.AddDays(-1);
					Top(run);
					GameRun.Call(GameRun.Live<MainMenu>(), "OnClickInfoButton", 3);
					run.Expect(() => GameRun.Live<MissionMenuDaily>() != null && !ScreenManager.IsFadeout(), "daily missions");
					// The first mission's count is then 1, from the login made by returning home.
					Assert.Equal(1, GameRun.Field<MissionItemDaily[]>(GameRun.Live<MissionMenuDaily>(), "m_MissionItems")[0].missionData.Count);

					// Before the beginner missions are done, the mission button opens them.
					Me(run).BeginnerCompleteReceived.Clear();
					// With the completion record cleared and the first present marked received,
					// the mission button leads to the beginner missions, and their first one must
					// count as cleared.
					Me(run).Presents[0].ReceivedAt = DateTime.Now;
					Top(run);
					GameRun.Call(GameRun.Live<MainMenu>(), "OnClickInfoButton", 3);
					run.Expect(() => GameRun.Live<MissionMenuBeginner>() != null && !ScreenManager.IsFadeout(), "beginner missions");
					MissionItemBeginner first = GameRun.Live<MissionMenuBeginner>().GetComponentsInChildren<MissionItemBeginner>()[0];
					Assert.True(first.isCleared);
					// The claim button's click is invoked as a tap would be, storing beginner
					// mission 1 as received.
					GameRun.Field<Button>(first, "m_GetButton").onClick.Invoke();
					Popup<PopupMultiSelect>(run);
					Assert.Equal(new uint[] { 1 }, Me(run).BeginnerMissionReceived);
				}
			});
		}

		[Fact]
		public void OptionScreensSaveTheSettingListItemsAndShowCredits()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = Home())
				{
					OptionGameOption option = FromOptions<OptionGameOption>(run, 1);
					// A slider value of 0 turns the operators' notices off; the decision button
					// then sends it, and the server flag is awaited.
					GameRun.Call(option, "SetNtcAdminCallback", 0f);
					GameRun.Call(option, "ButtonDecisionCallback");
					run.Expect(() => Me(run).OptionReceiveFlag == 0, "operators' notices off on the server");

					Top(run);
					Me(run).AddItem(20, 3);
					// After more of item 20 is added, the item list must show two rows, in the
					// order given.
					OptionItemList items = FromOptions<OptionItemList>(run, 4);
					run.Run(1);
					Assert.Equal("赤の香水×4,BP回復薬×3", Names<OptionItemListItem>(items));

					Top(run);
					OptionCredit credit = FromOptions<OptionCredit>(run, 8);
					// The credits screen needs at least one credit row.
					Assert.NotEmpty(credit.GetComponentsInChildren<CreditItem>());
				}
			});
		}

		[Fact]
		public void EventStoryIsChosenFromTheEventListAndPlays()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = Home())
				{
					// Unlocking event story 2 gives the raid's event a story to list.
					Me(run).UnlockedEventStoryIds.Add(2);
					// Free stones are remembered, to show that a refused story costs nothing.
					int stones = Me(run).FreeStone;
					GameRun.Call(GameRun.Live<MainMenu>(), "OnClickMainMenu", 0);
					run.Expect(() => GameRun.Live<StoryMenuSelect>() != null && !ScreenManager.IsFadeout(), "story menu");
					GameRun.Call(GameRun.Live<StoryMenuSelect>(), "OnClickEventStory");
					// Counts only active banners, since hidden ones can stay in the item list.
					Func<int> banners = () => GameRun.Live<EventStoryBannerList>().GetItemList().Count(i => i.gameObject.activeSelf);
					run.Expect(() => GameRun.Live<EventStoryBannerList>() != null && banners() > 0 && !ScreenManager.IsFadeout(), "event banners");
					MenuEventSelect events = GameRun.Live<MenuEventSelect>();
					GameRun.Call(events, "OnClickSort");
					// The one period picked alone shows its events; picked off again, none.
					foreach (bool any in new[] { true, false })
					{
						GameRun.Call(events, "OnClickFilter");
						run.Expect(() => GameRun.Live<PopupSelectPeriod>() != null, "period filter");
						run.Run(1);
						// Item 1 toggles the single period and button 1 confirms. The first pass
						// turns it on and the second off, so the list goes from banners to the
						// empty-list message.
						GameRun.Call(GameRun.Live<PopupSelectPeriod>(), "OnClickItem", 1);
						GameRun.Call(GameRun.Live<PopupSelectPeriod>(), "OnButtonClicked", 1);
						run.Expect(() => GameRun.Live<PopupSelectPeriod>() == null, "filter closed");
						run.Run(1);
						Assert.Equal(any, banners() > 0);
						Assert.Equal(!any, GameRun.TextLine(events, false).Contains("開催中のイベントはありません。"));
					}
					// Picked once more, the period is on again and the banners return for the
					// story step.
					GameRun.Call(events, "OnClickFilter");
					run.Expect(() => GameRun.Live<PopupSelectPeriod>() != null, "period filter");
					run.Run(1);
					GameRun.Call(GameRun.Live<PopupSelectPeriod>(), "OnClickItem", 1);
					GameRun.Call(GameRun.Live<PopupSelectPeriod>(), "OnButtonClicked", 1);
					run.Expect(() => banners() > 0, "events shown again");

					run.Run(1);
					// Event 1's banner: the raid's event 2, which now has a story, is listed first.
					GameRun.Field<MenuButtonContents>(GameRun.Live<EventStoryBannerList>().GetItemList()[1], "m_Button").button.onClick.Invoke();
					run.Expect(() => GameRun.Live<MenuEventStoryItem>() != null && !ScreenManager.IsFadeout(), "event stories");
					// Story 1 has no script: an alert is raised, nothing is recorded as read and
					// no stones are taken.
					GameRun.Call(GameRun.Live<MenuEventStory>(), "OnClickStory", 1);
					run.Expect(() => GameRun.Live<PopupAlert>() != null, "the second story, which has no script, refused");
					Assert.Contains("このストーリーは準備中です。", GameRun.Texts(GameRun.Live<PopupAlert>()));
					Assert.Empty(Me(run).EventStoryReads);
					Assert.Equal(stones, Me(run).FreeStone);
					GameRun.Call(GameRun.Live<PopupAlert>(), "OnButtonClicked", 0);
					// Story 0 plays: the story scene starts and one read is stored.
					GameRun.Call(GameRun.Live<MenuEventStory>(), "OnClickStory", 0);
					run.Expect(() => GameRun.Live<StoryScene>() != null, "story scene");
					Assert.Single(Me(run).EventStoryReads);
					// Every reading counts for the day's daily mission, not the first only.
					Assert.Equal(1, Me(run).ActionsToday("event_story_read", DateTime.Now));
				}
			});
		}

		[Fact]
		public void RaidRankingAndRewardsFromTheHomeBanner()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = Home())
				{
					User aki = Other(run, "Aki", 5), ben = Other(run, "Ben", 12);
					// Raid points for event 2 give the order Aki 9000, Taro 6000, Ben 100, which
					// the ranking must list.
					Me(run).EventRaid(2).Point = 6000;
					aki.EventRaid(2).Point = 9000;
					ben.EventRaid(2).Point = 100;
					// The top (cheer) banner links to the raid event's page.
					GameRun.Call(GameRun.Field<MenuBannerList>(GameRun.Live<MainMenu>(), "m_TopBannerList"), "OnBannerTap", 0);
					run.Expect(() => GameRun.Live<MenuCoopMain>() != null && !ScreenManager.IsFadeout(), "raid event page");

					// Button 6 of the raid page opens the ranking and button 5 opens the point
					// rewards, as used below.
					GameRun.Call(GameRun.Live<MenuCoopMain>(), "OnTouchButton", 6);
					run.Expect(() => GameRun.Live<MenuRankingItem>() != null, "ranking");
					run.Run(1);
					MenuRanking ranking = GameRun.Live<MenuRanking>();
					Assert.Equal("Aki,Taro,Ben", Names<MenuRankingItem>(ranking));
					GameRun.Call(ranking, "OnClickSort");
					run.Expect(() => GameRun.Live<PopupRankingSort>() != null, "brackets");
					// Two brackets a row: the list is as tall as its rows, so all of them scroll into view.
					GridLayoutGroup grid = GameRun.Field<GridLayoutGroup>(GameRun.Live<PopupRankingSort>(), "m_Grid");
					// Brackets sit two to a row, so rows are (entries + 1) / 2 with integer
					// division; for example 5 entries make 3 rows. The list's height must equal
					// rows times cell height plus spacing.
					Assert.Equal((GameRun.Field<RankingData>(ranking, "m_Data").SortEntries.Count + 1) / 2 * (grid.cellSize.y + grid.spacing.y),
						GameRun.Field<RectTransform>(GameRun.Live<PopupRankingSort>(), "m_RectTra").sizeDelta.y);
					// Bracket 2 is ranks 11 to 100; with only three ranked players it is empty and
					// the no-user text shows.
					GameRun.Call(GameRun.Live<PopupRankingSort>(), "OnItemClick", 2);
					run.Expect(() => GameRun.Live<MenuRankingItem>() == null, "ranks 11-100 are empty");
					Assert.True(GameRun.Field<GameObject>(ranking, "m_NotUserText").activeSelf);

					GameRun.Call(ranking, "OnBack");
					run.Expect(() => GameRun.Live<MenuCoopMain>() != null && !ScreenManager.IsFadeout(), "raid event page again");
					GameRun.Call(GameRun.Live<MenuCoopMain>(), "OnTouchButton", 5);
					run.Expect(() => GameRun.Live<MenuRewardListItem>() != null && !ScreenManager.IsFadeout(), "point rewards");
					MenuRewardListItem[] rows = GameRun.Live<MenuCoopReward>().GetComponentsInChildren<MenuRewardListItem>();
					// At 6000 points the first two reward rows are claimable and the third is not.
					Assert.Equal(new[] { true, true, false }, rows.Select(r => GameRun.Field<Button>(r, "m_Button").enabled));
					// Claiming the first row stores reward 1:1 and disables its button.
					GameRun.Call(rows[0], "OnButtonClocked");
					Popup<PopupMultiSelect>(run);
					Assert.Equal(new[] { "1:1" }, Me(run).EventRaid(2).ReceivedRewards);
					Assert.False(GameRun.Field<Button>(rows[0], "m_Button").enabled);
				}
			});
		}

		[Fact]
		public void RaidRankingLoadsTheNextPageAtTheEndOfTheList()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = Home())
				{
					// 100 ahead of the player and 199 behind: rank 101 opens the bracket 101-1000,
					// whose first page (MenuRanking.APIRANKINGNUM) holds 150 rows.
					for (int i = 0; i < 299; i++) Other(run, "P" + i, 1).EventRaid(2).Point = i < 100 ? 9000 - i : 5000 - i;
					Me(run).EventRaid(2).Point = 6000;
					GameRun.Call(GameRun.Field<MenuBannerList>(GameRun.Live<MainMenu>(), "m_TopBannerList"), "OnBannerTap", 0);
					run.Expect(() => GameRun.Live<MenuCoopMain>() != null && !ScreenManager.IsFadeout(), "raid event page");
					GameRun.Call(GameRun.Live<MenuCoopMain>(), "OnTouchButton", 6);
					// The touch guard must be off as well, so the first page has fully arrived
					// before its count is read.
					run.Expect(() => GameRun.Live<MenuRankingItem>() != null && !ScreenManager.TouchGuardEnabled, "ranking");
					MenuRanking ranking = GameRun.Live<MenuRanking>();
					Func<int> held = () => GameRun.Field<System.Collections.IList>(ranking, "m_UserDataList").Count;
					Assert.Equal(150, held());
					// Scrolled to the end, the list hands its row past the last one to the screen,
					// which asks for the ranks after it under a touch guard until they come.
					ItemListCreator list = GameRun.Field<ItemListCreator>(ranking, "m_List");
					GameObject row = list.GetContents()[0];
					// Index 150 is the row right after the last of the 150 held, which is what a
					// scroll to the end hands over.
					GameRun.Call(list, "SetItemActiveI", 150, row);
					Assert.True(ScreenManager.TouchGuardEnabled);
					// isReqNow drops once the reply is in; the held list has then grown to 200 and
					// the guard is lifted.
					run.Expect(() => !GameRun.Field<bool>(ranking, "isReqNow"), "the next page");
					Assert.Equal(200, held());
					Assert.False(ScreenManager.TouchGuardEnabled);
					// Row k (k from 1) of the bracket is user P(99 + k), since row 0 is the player
					// at rank 101 and P100 follows; index 151 is therefore P250.
					GameRun.Call(list, "SetItemActiveI", 151, row);
					Assert.Equal("P250", GameRun.Field<Text>(row.GetComponent<MenuRankingItem>(), "m_NameText").text);
				}
			});
		}
	}
}
