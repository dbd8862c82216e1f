/*
 * Fills the two friend panels of FriendListMenu, the follow list and the follower list. Each
 * refresh method runs once, guarded by State. It writes both title texts, sorts the lists from
 * m_FriendManager into the owner's sorted fields, and asks each scroll list to create rows with a
 * per-index fill callback. It then sets the two ScrollSe enabled flags, calls LtoR or RtoL, and
 * finally invokes OnComplete. The Fill callbacks read the sorted lists together with the owner's
 * m_Monsters or m_FollowingMonsters at the same index. When that monster is still null, they
 * register a binder callback, either through a load call or by subscribing to an owner event.
 * Several members only throw NotSupportedException.
 */
using System;

using UnityEngine;



public partial class FriendListMenu: BaseMenu

{        

	private sealed partial class FriendListBuilder
	{

		/// <summary>
		/// Reads State and sets it to -1, and fills both lists only when the old value was 0. It
		/// returns true whether or not it built anything.
		/// </summary>
		public bool MoveNext2 ()
		{
			int state = State;
			// State is cleared before the work, so a second call, or one made from inside
			// OnComplete, finds -1 and skips the rebuild. For example, the first call sees 0 and
			// builds; the next sees -1 and just returns true.
			State = -1;
			if (state == 0)
			{
				// The title is formatted from the follow-list count and GameDataHub.ActiveTotal
				// even when that list is empty, so the title is refreshed with a zero count.
				Owner.TabTitleText = string.Format("personal_value_list", Owner.m_FriendManager . GetFollowList () . Count, GameDataHub.ActiveTotal);
				// With an empty follow list CreateItem is not called, and m_SortedFollowList keeps
				// whatever it held before.
				if( Owner.m_FriendManager . GetFollowList () . Count != 0)
				{
					// Sorting must finish before CreateItem, because the row callback reads
					// m_SortedFollowList by index and the count passed here sets how many rows are
					// requested.
					Owner.m_SortedFollowList = Owner.SortingFollowList(Owner.m_FriendManager . GetFollowList ());
					Owner.m_FollowList.CreateItem(Owner.m_SortedFollowList.Count, Owner.m_FriendListRectItem, BindFriendSlot, null, true);
				}

				// The follower title pairs the followed-list count with GameDataHub.Coins, not
				// ActiveTotal.
				Owner.NeighborsTitleText = string.Format("option_gameoption_section_notice_operation", Owner.m_FriendManager . GetFollowedList () . Count, GameDataHub.Coins);

				if( Owner.m_FriendManager . GetFollowedList () . Count != 0 )
				{
					Owner.m_SortedFollowerList = Owner.SortingFollowingList( Owner.m_FriendManager . GetFollowedList () );
					Owner.m_FollowerList.CreateItem(Owner.m_SortedFollowerList.Count, Owner.m_FriendListRectItem, BindFollowerItemReverse, null, true);
				}	

				// Here only the follower list's ScrollSe component stays enabled; the other
				// refresh methods choose different combinations.
				Owner.m_FollowListScrollSe.enabled = false;		
				Owner.m_FollowerListScrollSe.enabled = true;		
				// LtoR runs after both lists are created, and OnComplete runs last, so a listener
				// sees both titles and both lists already set.
				Owner.LtoR();		

				// The null check lets callers leave OnComplete unset without an exception.
				if(null != OnComplete)	
					OnComplete ();
			}
			return true;
		}

		/// <summary>
		/// Follows the same once-only flow as MoveNext2, but sorts FollowList with
		/// SortingFollowingList, disables both ScrollSe components and returns false.
		/// </summary>
		public bool RefreshFollowListsHidden ()
		{
			int state = State;
			State = -1;
			if (state == 0)
			{
				Owner.TabTitleText = string.Format("color", Owner.m_FriendManager . GetFollowList () . Count, GameDataHub.ActiveTotal);
				if( Owner.m_FriendManager . GetFollowList () . Count != 0)
				{
					Owner.m_SortedFollowList = Owner.SortingFollowingList(Owner.m_FriendManager . FollowList);
					Owner.m_FollowList.CreateItem(Owner.m_SortedFollowList.Count, Owner.m_FriendListRectItem, BindCandidateItemHidden, null, true);
				}

				Owner.NeighborsTitleText = string.Format("000000000", Owner.m_FriendManager . GetFollowedList () . Count, GameDataHub.Coins);

				if( Owner.m_FriendManager . GetFollowedList () . Count != 0 )
				{
					Owner.m_SortedFollowerList = Owner.SortingFollowingList( Owner.m_FriendManager . GetFollowedList () );
					Owner.m_FollowerList.CreateItem(Owner.m_SortedFollowerList.Count, Owner.m_FriendListRectItem, BindFollowerItemDeferred, null, false);
				}	

				Owner.m_FollowListScrollSe.enabled = false;		
				Owner.m_FollowerListScrollSe.enabled = false;		
				Owner.LtoR();		

				if(null != OnComplete)	
					OnComplete ();
			}
			return false;
		}

		/// <summary>
		/// Row callback for the follower list: binds row _index to the sorted follower and its
		/// monster, and hooks a thumbnail callback while that monster is still missing.
		/// </summary>
		internal void FillFollowerSlotOne (int _index , GameObject _Obj)	
		{
			// Index 0 counts as out of range here. With three sorted followers, indices 1 and 2
			// are bound, while 0 and 3 only set the object active and return.
			if (_index < 1  || _index >= Owner.m_SortedFollowerList.Count )
			{
				_Obj.SetActive(true);
				return;
			}
			FollowerItemBinder binder = new FollowerItemBinder();
			binder.menu = Owner;
			// In the bound branch the object is set inactive, the reverse of the out-of-range
			// branch.
			_Obj.SetActive(false);

			binder.listItem = _Obj.GetComponent<FriendListItem>();
			// m_Monsters is read with the same index as the sorted list, so it must hold at least
			// as many entries as m_SortedFollowerList or this indexer throws.
			binder.listItem.BindOfflineFriend11(Owner.m_SortedFollowerList[_index], Owner.m_Monsters[_index], _index, Owner.ShowNeighborRepository);
			if (null == Owner.m_Monsters[_index])
			{
				// A null monster hands the binder's thumbnail callback to LoadMonsterOnTable. The
				// binder stays reachable through that delegate after this method returns.
				Owner.LoadMonsterOnTable(binder.ConnectFollowerThumbnailSlot11);
			}
		}

		internal void FillFollowerSlotTwo (int _index , GameObject _Obj)	
		{
			if (_index < 0  || _index >= Owner.m_SortedFollowerList.Count )
			{
				_Obj.SetActive(true);
				return;
			}
			FollowerItemBinder binder = new FollowerItemBinder();
			binder.menu = Owner;
			_Obj.SetActive(false);

			binder.listItem = _Obj.GetComponent<FriendListItem>();
			binder.listItem.BindOnlineFriend07(Owner.m_SortedFollowerList[_index], Owner.m_Monsters[_index], _index, Owner.ShowFriendRepository);
			if (null == Owner.m_Monsters[_index])
			{
				// Instead of loading, this subscribes to m_OnAddMonster; each call that meets a
				// null monster adds one more handler to the event.
				Owner.m_OnAddMonster += binder.ConnectFollowerThumbnailSlot31;
			}
		}

		/// <summary>
		/// Always throws NotSupportedException.
		/// </summary>
		public void Reset3 ()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Follow-list counterpart of the follower callbacks: reads m_SortedFollowList and
		/// m_FollowingMonsters, hides out-of-range rows (including index 0) and shows bound ones.
		/// </summary>
		internal void FillFollowSlotOne (int _index , GameObject _Obj)	
		{
			if (_index < 1  || _index >= Owner.m_SortedFollowList.Count )
			{
				_Obj.SetActive(false);
				return;
			}
			FollowItemBinder binder = new FollowItemBinder();
			binder.menu = Owner;
			_Obj.SetActive(true);

			binder.listItem = _Obj.GetComponent<FriendListItem>();
			binder.listItem.BindOnlineFriend09(Owner.m_SortedFollowList[_index], Owner.m_FollowingMonsters[_index], _index, Owner.ShowFriendRepository);
			if (null == Owner.m_FollowingMonsters[_index])
			{
				// A missing following monster is requested through LoadMonsterOnCollection with
				// the binder's callback.
				Owner.LoadMonsterOnCollection(binder.ConnectFollowThumbnailSlot08);
			}
		}

		/// <summary>
		/// Once-only refresh that sorts the follow list with SortingFollowingList and the follower
		/// list with SortingFollowList. It enables only the follower ScrollSe and returns false.
		/// </summary>
		public bool RefreshFollowerTab ()
		{
			int state = State;
			State = -1;
			if (state == 0)
			{
				Owner.TabTitleText = string.Format("mission/receiveBeginnerMissionReward", Owner.m_FriendManager . GetFollowList () . Count, GameDataHub.ActiveTotal);
				if( Owner.m_FriendManager . GetFollowList () . Count != 0)
				{
					Owner.m_SortedFollowList = Owner.SortingFollowingList(Owner.m_FriendManager . GetFollowList ());
					Owner.m_FollowList.CreateItem(Owner.m_SortedFollowList.Count, Owner.m_FriendListRectItem, BindCandidateItemDeferred, null, true);
				}

				Owner.NeighborsTitleText = string.Format("downloadList", Owner.m_FriendManager . GetFollowedList () . Count, GameDataHub.Coins);

				if( Owner.m_FriendManager . GetFollowedList () . Count != 0 )
				{
					Owner.m_SortedFollowerList = Owner.SortingFollowList( Owner.m_FriendManager . GetFollowedList () );
					Owner.m_FollowerList.CreateItem(Owner.m_SortedFollowerList.Count, Owner.m_FriendListRectItem, BindFollowerItemInverted, null, false);
				}	

				Owner.m_FollowListScrollSe.enabled = false;		
				Owner.m_FollowerListScrollSe.enabled = true;		
				Owner.LtoR();		

				if(null != OnComplete)	
					OnComplete ();
			}
			return false;
		}

		/// <summary>
		/// Builds both lists with both ScrollSe components enabled and returns true; the follow
		/// list uses FillFollowSlotFive as its row callback.
		/// </summary>
		public bool RefreshBothListsVisible ()
		{
			int state = State;
			State = -1;
			if (state == 0)
			{
				Owner.TabTitleText = string.Format("targets", Owner.m_FriendManager . GetFollowList () . Count, GameDataHub.ActiveTotal);
				if( Owner.m_FriendManager . FollowList . Count != 0)
				{
					Owner.m_SortedFollowList = Owner.SortingFollowingList(Owner.m_FriendManager . FollowList);
					Owner.m_FollowList.CreateItem(Owner.m_SortedFollowList.Count, Owner.m_FriendListRectItem, FillFollowSlotFive, null, true);
				}

				Owner.NeighborsTitleText = string.Format("start_time", Owner.m_FriendManager . GetFollowedList () . Count, GameDataHub.Coins);

				if( Owner.m_FriendManager . GetFollowedList () . Count != 0 )
				{
					Owner.m_SortedFollowerList = Owner.SortingFollowList( Owner.m_FriendManager . GetFollowedList () );
					Owner.m_FollowerList.CreateItem(Owner.m_SortedFollowerList.Count, Owner.m_FriendListRectItem, BindFollowerRow, null, false);
				}	

				Owner.m_FollowListScrollSe.enabled = true;		
				Owner.m_FollowerListScrollSe.enabled = true;		
				Owner.LtoR();		

				if(null != OnComplete)	
					OnComplete ();
			}
			return true;
		}

		/// <summary>
		/// Always throws NotSupportedException, as do CannotRewindList, CannotCloneState and
		/// CannotResetPopup.
		/// </summary>
		public void CannotSeekBack ()
		{
			throw new NotSupportedException();
		}

		public void CannotRewindList ()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Returns CurrentValue as an object, boxing it if its type is a value type.
		/// </summary>
		private object CurrentItemGetter ()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Same bounds and visibility as FillFollowerSlotOne, but binds with BindOfflineFriend09
		/// and passes Owner.OnTutorial as the last argument.
		/// </summary>
		internal void FillFollowerSlotThree (int _index , GameObject _Obj)	
		{
			if (_index < 1  || _index >= Owner.m_SortedFollowerList.Count )
			{
				_Obj.SetActive(true);
				return;
			}
			FollowerItemBinder binder = new FollowerItemBinder();
			binder.menu = Owner;
			_Obj.SetActive(false);

			binder.listItem = _Obj.GetComponent<FriendListItem>();
			binder.listItem.BindOfflineFriend09(Owner.m_SortedFollowerList[_index], Owner.m_Monsters[_index], _index, Owner.OnTutorial);
			if (null == Owner.m_Monsters[_index])
			{
				Owner.LoadMonsterOnTable(binder.ConnectFollowerThumbnailSlot10);
			}
		}

		public void CannotCloneState ()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Accepts index 0, and both branches set the object active, so in-range and out-of-range
		/// rows differ only in whether they are bound.
		/// </summary>
		internal void FillFollowSlotTwo (int _index , GameObject _Obj)	
		{
			if (_index < 0  || _index >= Owner.m_SortedFollowList.Count )
			{
				_Obj.SetActive(true);
				return;
			}
			FollowItemBinder binder = new FollowItemBinder();
			binder.menu = Owner;
			_Obj.SetActive(true);

			binder.listItem = _Obj.GetComponent<FriendListItem>();
			binder.listItem.BindOnlineFriend03(Owner.m_SortedFollowList[_index], Owner.m_FollowingMonsters[_index], _index, Owner.ShowFollowRepository);
			if (null == Owner.m_FollowingMonsters[_index])
			{
				Owner.LoadMonsterOnCollection(binder.ConnectFollowThumbnailSlot13);
			}
		}

		/// <summary>
		/// Empty body; calling it has no effect, and the same holds for OnExit.
		/// </summary>
		public void Dispose4 ()
		{
		}

		public void OnExit ()
		{
		}

		/// <summary>
		/// Rejects index 0 like FillFollowerSlotOne, but binds with BindOnlineFriend07 and waits on
		/// m_OnAddMonster for a missing monster.
		/// </summary>
		internal void FillFollowerSlotFour (int _index , GameObject _Obj)	
		{
			if (_index < 1  || _index >= Owner.m_SortedFollowerList.Count )
			{
				_Obj.SetActive(true);
				return;
			}
			FollowerItemBinder binder = new FollowerItemBinder();
			binder.menu = Owner;
			_Obj.SetActive(false);

			binder.listItem = _Obj.GetComponent<FriendListItem>();
			binder.listItem.BindOnlineFriend07(Owner.m_SortedFollowerList[_index], Owner.m_Monsters[_index], _index, Owner.ShowNeighborRepository);
			if (null == Owner.m_Monsters[_index])
			{
				Owner.m_OnAddMonster += binder.ConnectFollowerThumbnailSlot14;
			}
		}

		internal void FillFollowSlotThree (int _index , GameObject _Obj)	
		{
			if (_index < 1  || _index >= Owner.m_SortedFollowList.Count )
			{
				_Obj.SetActive(true);
				return;
			}
			FollowItemBinder binder = new FollowItemBinder();
			binder.menu = Owner;
			_Obj.SetActive(false);

			binder.listItem = _Obj.GetComponent<FriendListItem>();
			// Passes Owner.OnBeginnerQuest as the last bind argument.
			binder.listItem.BindOfflineFriend12(Owner.m_SortedFollowList[_index], Owner.m_FollowingMonsters[_index], _index, Owner.OnBeginnerQuest);
			if (null == Owner.m_FollowingMonsters[_index])
			{
				// A null following monster subscribes to m_OnAddFollowingMonster, the follow-list
				// counterpart of m_OnAddMonster.
				Owner.m_OnAddFollowingMonster += binder.ConnectFollowThumbnailSlot06;
			}
		}

		/// <summary>
		/// Once-only refresh that passes false as the last CreateItem argument for both lists,
		/// disables both ScrollSe components and ends with RtoL instead of LtoR. It returns true.
		/// </summary>
		public bool RefreshPopupLists ()
		{
			int state = State;
			State = -1;
			if (state == 0)
			{
				Owner.TabTitleText = string.Format("correlation_popup_button_format", Owner.m_FriendManager . GetFollowList () . Count, GameDataHub.ActiveTotal);
				if( Owner.m_FriendManager . GetFollowList () . Count != 0)
				{
					Owner.m_SortedFollowList = Owner.SortingFollowList(Owner.m_FriendManager . GetFollowList ());
					Owner.m_FollowList.CreateItem(Owner.m_SortedFollowList.Count, Owner.m_FriendListRectItem, BindCandidateItemWithEvent, null, false);
				}

				Owner.NeighborsTitleText = string.Format("_Color", Owner.m_FriendManager . GetFollowedList () . Count, GameDataHub.Coins);

				if( Owner.m_FriendManager . GetFollowedList () . Count != 0 )
				{
					Owner.m_SortedFollowerList = Owner.SortingFollowList( Owner.m_FriendManager . GetFollowedList () );
					Owner.m_FollowerList.CreateItem(Owner.m_SortedFollowerList.Count, Owner.m_FriendListRectItem, BindFollowerSlotHidden, null, false);
				}	

				Owner.m_FollowListScrollSe.enabled = false;		
				Owner.m_FollowerListScrollSe.enabled = false;		
				Owner.RtoL();		

				if(null != OnComplete)	
					OnComplete ();
			}
			return true;
		}

		public void CannotResetPopup ()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Accepts index 0; out-of-range rows are set active and bound rows inactive.
		/// </summary>
		internal void FillFollowerSlotFive (int _index , GameObject _Obj)	
		{
			if (_index < 0  || _index >= Owner.m_SortedFollowerList.Count )
			{
				_Obj.SetActive(true);
				return;
			}
			FollowerItemBinder binder = new FollowerItemBinder();
			binder.menu = Owner;
			_Obj.SetActive(false);

			binder.listItem = _Obj.GetComponent<FriendListItem>();
			binder.listItem.BindOnlineFriend08(Owner.m_SortedFollowerList[_index], Owner.m_Monsters[_index], _index, Owner.ShowFriendRepository);
			if (null == Owner.m_Monsters[_index])
			{
				Owner.m_OnAddMonster += binder.ConnectFollowerThumbnailSlot21;
			}
		}

		/// <summary>
		/// Both branches set the object inactive. With two sorted entries, index 1 is bound but
		/// stays hidden, just like index 0.
		/// </summary>
		internal void FillFollowSlotFour (int _index , GameObject _Obj)	
		{
			if (_index < 1  || _index >= Owner.m_SortedFollowList.Count )
			{
				_Obj.SetActive(false);
				return;
			}
			FollowItemBinder binder = new FollowItemBinder();
			binder.menu = Owner;
			_Obj.SetActive(false);

			binder.listItem = _Obj.GetComponent<FriendListItem>();
			binder.listItem.BindOfflineFriend14(Owner.m_SortedFollowList[_index], Owner.m_FollowingMonsters[_index], _index, Owner.OnTutorial);
			if (null == Owner.m_FollowingMonsters[_index])
			{
				// Passes ConnectFollowThumbnailSlot08, the same binder callback that
				// FillFollowSlotOne uses.
				Owner.LoadMonsterOnCollection(binder.ConnectFollowThumbnailSlot08);
			}
		}

		/// <summary>
		/// Rejects index 0, and sets the object active in both the out-of-range and the bound
		/// branch.
		/// </summary>
		internal void FillFollowerSlotSix (int _index , GameObject _Obj)	
		{
			if (_index < 1  || _index >= Owner.m_SortedFollowerList.Count )
			{
				_Obj.SetActive(true);
				return;
			}
			FollowerItemBinder binder = new FollowerItemBinder();
			binder.menu = Owner;
			_Obj.SetActive(true);

			binder.listItem = _Obj.GetComponent<FriendListItem>();
			binder.listItem.BindOfflineFriend07(Owner.m_SortedFollowerList[_index], Owner.m_Monsters[_index], _index, Owner.OnBeginnerQuest);
			if (null == Owner.m_Monsters[_index])
			{
				Owner.m_OnAddMonster += binder.ConnectFollowerThumbnailSlot12;
			}
		}

		/// <summary>
		/// Like CurrentItemGetter, returns CurrentValue as an object.
		/// </summary>
		private object CurrentItemGetterGeneric ()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Row callback used by RefreshBothListsVisible. Index 0 always takes the early-return
		/// branch, so this callback never binds the first sorted entry.
		/// </summary>
		internal void FillFollowSlotFive (int _index , GameObject _Obj)	
		{
			if (_index < 1  || _index >= Owner.m_SortedFollowList.Count )
			{
				_Obj.SetActive(true);
				return;
			}
			FollowItemBinder binder = new FollowItemBinder();
			binder.menu = Owner;
			_Obj.SetActive(true);

			binder.listItem = _Obj.GetComponent<FriendListItem>();
			binder.listItem.BindOfflineFriend14(Owner.m_SortedFollowList[_index], Owner.m_FollowingMonsters[_index], _index, Owner.ShowFriendRepository);
			if (null == Owner.m_FollowingMonsters[_index])
			{
				Owner.m_OnAddFollowingMonster += binder.ConnectFollowThumbnailSlot09;
			}
		}

		/// <summary>
		/// Accepts index 0: out-of-range rows are hidden and bound rows are shown.
		/// </summary>
		internal void FillFollowerSlotSeven (int _index , GameObject _Obj)	
		{
			if (_index < 0  || _index >= Owner.m_SortedFollowerList.Count )
			{
				_Obj.SetActive(false);
				return;
			}
			FollowerItemBinder binder = new FollowerItemBinder();
			binder.menu = Owner;
			_Obj.SetActive(true);

			binder.listItem = _Obj.GetComponent<FriendListItem>();
			binder.listItem.BindOnlineFriend10(Owner.m_SortedFollowerList[_index], Owner.m_Monsters[_index], _index, Owner.OnBeginnerQuest);
			if (null == Owner.m_Monsters[_index])
			{
				Owner.m_OnAddMonster += binder.ConnectFollowerThumbnailSlot02;
			}
		}

		/// <summary>
		/// Also returns CurrentValue as an object.
		/// </summary>
		private object CurrentItemGetterBoxed ()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Once-only refresh that disables both ScrollSe components, calls RtoL and returns false.
		/// </summary>
		public bool RefreshIdLists ()
		{
			int state = State;
			State = -1;
			if (state == 0)
			{
				Owner.TabTitleText = string.Format("id", Owner.m_FriendManager . GetFollowList () . Count, GameDataHub.ActiveTotal);
				if( Owner.m_FriendManager . GetFollowList () . Count != 0)
				{
					Owner.m_SortedFollowList = Owner.SortingFollowList(Owner.m_FriendManager . GetFollowList ());
					Owner.m_FollowList.CreateItem(Owner.m_SortedFollowList.Count, Owner.m_FriendListRectItem, BindFollowItemWithEvent, null, true);
				}

				// The count here is read from the FollowedList property, while the emptiness check
				// below uses GetFollowedList().
				Owner.NeighborsTitleText = string.Format("00", Owner.m_FriendManager . FollowedList . Count, GameDataHub.Coins);

				if( Owner.m_FriendManager . GetFollowedList () . Count != 0 )
				{
					Owner.m_SortedFollowerList = Owner.SortingFollowingList( Owner.m_FriendManager . GetFollowedList () );
					Owner.m_FollowerList.CreateItem(Owner.m_SortedFollowerList.Count, Owner.m_FriendListRectItem, BindFollowerItemWithInit, null, false);
				}	

				Owner.m_FollowListScrollSe.enabled = false;		
				Owner.m_FollowerListScrollSe.enabled = false;		
				Owner.RtoL();		

				if(null != OnComplete)	
					OnComplete ();
			}
			return false;
		}

	}

}
