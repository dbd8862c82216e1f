/*
 * Schedules local notifications for when two recoverable resources refill, tracking each type by
 * bit 0x02 or 0x04 in pushFlags, which match the PushType values. PushInit turns both bits on,
 * then UpdateFlag clears a bit and cancels that notification when its session value is not
 * positive. On pause, each SetLocalPush method computes the seconds until full, and
 * RegisterLocalPush replaces the notification with that id. On resume, all notifications are
 * deleted. PushInit must run first, since pushFlags starts at zero and nothing registers until
 * then.
 */
using System;
using UnityEngine;

public class LocalPushManager : SingletonMonoBehaviour<LocalPushManager>
{
	public bool PushEnabled
	{
		get; private set;
	}
	
	/// <summary>
	/// 行動回復プッシュのタイプ
	/// </summary>
	public enum PushType
	{
		/// <summary>
		/// BP回復通知
		/// </summary>
		BPFull = 0x02,
		
		/// <summary>
		/// SP回復通知
		/// </summary>
		SPFull = 0x04,
	}
	
	/// <summary>
	/// Bit set keyed by PushType values; a cleared bit stops that type from being registered.
	/// </summary>
	private uint pushFlags;
	#region Local Push
	
	public static void DeleteLocalNotificationWithId(int id)
	{
		NativeAttachManager.DeleteNativeLocalNotificationWithId(id);
	}
	#endregion
	
	private void Awake()
	{
		// Records whether an instance existed before base.Awake, so only the object that becomes
		// the singleton during this call survives scene loads.
		bool flag = SingletonMonoBehaviour<LocalPushManager>.HasInstance;
		base.Awake();
		if (!flag && SingletonMonoBehaviour<LocalPushManager>.HasInstance) {
			UnityEngine.Object.DontDestroyOnLoad(this);
		}
	}
	
	private static void SetNativeNotification(int id, string message, int seconds)
	{
		NativeAttachManager.SetNativeLocalNotification(id, message, seconds);
	}
	
	public static void CreateLocalNotification(int id, string message, int seconds)
	{
	}
	
	public void UpdateFlag()
	{
		if (MathUtility.IsPositive(GameDataHub.GetUserSession().Hints)) {
			GameHelper.SetFlag(ref pushFlags, 0x02);
		} else {
			GameHelper.ClearFlag(ref pushFlags, 0x02);
			DeleteLocalNotificationWithId(0x02);
		}
		
		if (MathUtility.IsPositive(GameDataHub.GetUserSession().Shields)) {
			GameHelper.SetFlag(ref pushFlags, 0x04);
		} else {
			GameHelper.ClearFlag(ref pushFlags, 0x04);
			DeleteLocalNotificationWithId(0x04);
		}
	}
	
	public void PushInit()
	{
		// 0x06 is 0x02 | 0x04, so both types start enabled before UpdateFlag narrows them.
		pushFlags = 0x06;
		PushEnabled = true;
		UpdateFlag();
	}
	
	private void RegisterLocalPush(PushType type, int seconds, string message)
	{
		int num = (int)type;
		if (!IsPushFlagOn(num)) {
			// プッシュ通知設定がオフのため設定しない
			return;
		}
		
		// 既に同じクラスのプッシュ通知があるかを確認
		DeleteLocalNotificationWithId(num);
		// The id is the PushType value, and any earlier notification with this id was deleted just
		// above.
		SetNativeNotification(num, message, seconds);
	}
	
	/// <summary>
	/// スペシャルガチャBP全快判定
	/// </summary>
	public void SetLocalPushSPFull()
	{
		int seconds = 0;
		if (GameDataHub.IsStatusMissing) {
			// プッシュ通知オフのため設定しない
			return;
		}

		// 回復までにかかる時間計算
		// sp回復
		int num = GameDataHub.PlayerLevel - GameDataHub.Vitality;
		if (num > 0) {
			// 最大値を計算
			seconds = GameDataHub.ReadyCount * (num - 1);
			// Whole missing units take ReadyCount each, plus what remains of the current unit. For
			// example, ReadyCount 300, num 3 and 120 elapsed seconds give 600 + 300 - 120 = 780.
			seconds += GameDataHub.ReadyCount - (int)CommonUI.BpRecoveryTime.TotalSeconds;
			string message = TextCatalog.GetText(TextCategory.PushNotification, "spFullMessage", string.Empty);
			RegisterLocalPush(PushType.SPFull, seconds, message);
		} else {
			// At or above the cap, the pending SP notification is cancelled.
			DeleteLocalNotificationWithId(0x04);
		}
	}
	
	private void OnApplicationPause(bool pause)
	{
		// Pausing schedules both notifications; resuming clears every one.
		if (pause) {
			SetLocalPushBPFull();
			SetLocalPushSPFull();
		} else {
			DeleteLocalNotification();
		}
	}
	
	/// <summary>
	/// BP全快判定
	/// </summary>
	public void SetLocalPushBPFull()
	{
		int seconds = 0;
		if (GameDataHub.IsStatusMissing) {
			// プッシュ通知オフのため設定しない
			return;
		}

		// 回復までにかかる時間計算
		// bp回復
		int num = GameDataHub.ActiveCount - GameDataHub.Energy;
		if (num > 0) {
			// 最大値を計算
			seconds = GameDataHub.Capacity * (num - 1);
			// Uses the same formula as the SP case, with Capacity per unit.
			seconds += GameDataHub.Capacity - (int)CommonUI.SpRecoveryTime.TotalSeconds;
			string message = TextCatalog.GetText(TextCategory.PushNotification, "bpFullMessage", string.Empty);
			RegisterLocalPush(PushType.BPFull, seconds, message);
		} else {
			// 上限まで回復していた場合、登録を解除
			DeleteLocalNotificationWithId(0x02);
		}
	}
	
	private bool IsPushFlagOn(int flag)
	{
		if ((pushFlags & flag) > 0x00) {
			return true;
		}
		return false;
	}
	
	public static void DeleteLocalNotification()
	{
		NativeAttachManager.DeleteNativeLocalNotification();
	}
}
