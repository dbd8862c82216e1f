/*
 * Bridges Unity to Android Java classes to schedule and cancel local notifications and to register
 * for GCM push, then sends the resulting registration id to the server. Awake starts registration,
 * and OnEnable polls every five seconds until the Java object's field holds an id.
 * SendPushRegistPushToken waits up to ten seconds for that id before posting it along with the
 * user id and device code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NativeAttachManager: SingletonMonoBehaviour<NativeAttachManager>
{
	private static AndroidJavaObject gcmManager;
	
	private string registrationId = string.Empty;
	
	private static string SenderId
	{
		get
		{
			return "YOUR_GCM_SENDER_ID";
		}
	}
	
	public string CurrentRegistrationId
	{
		get
		{
			return registrationId;
		}
	}
	
	private void Start()
	{
	}
	
	private void Update()
	{
	}
	
	private void Awake()
	{
		// The instance check is taken before base.Awake, so DontDestroyOnLoad runs only when no
		// instance existed before that call and one exists after it.
		var hadInstance = SingletonMonoBehaviour<NativeAttachManager>.HasInstance;
		base.Awake();
		if (!hadInstance)
		{
			if (SingletonMonoBehaviour<NativeAttachManager>.HasInstance)
			{
				DontDestroyOnLoad(this);
			}
		}
		RunRegistGcm();
	}
	
	private void OnEnable()
	{
		StartCoroutine(PollRegistrationId());
	}
	
	private void OnDisable()
	{
	}
	
	public static int CheckNaitiveNotificationDelay(int id)
	{
		return (new AndroidJavaClass("jp.clinks.lib.notification.NotificationManager"))
		.CallStatic<int>("getDelayTime", id);
	}
	
	public static void SetNativeLocalNotification(int id, string message, int delay)
	{
		AndroidJavaObject notificationData = new AndroidJavaObject("jp.clinks.lib.notification.NotificationData", id, message, delay);
		(new AndroidJavaClass("jp.clinks.lib.notification.NotificationManager"))
		.CallStatic("send", notificationData);
	}
	
	public static void DeleteNativeLocalNotification()
	{
		// Cancels one notification per PushType value, using each enum member's integer value as
		// the notification id.
		foreach (LocalPushManager.PushType pushType in System.Enum.GetValues(typeof(LocalPushManager.PushType)))
		{
			CallCancel((int)pushType);
		}
	}
	
	public static void DeleteNativeLocalNotificationWithId(int id)
	{
		CallCancel(id);
	}
	
	public static void CallCancel(int id)
	{
		(new AndroidJavaClass("jp.clinks.lib.notification.NotificationManager"))
		.CallStatic("cancel", id);
	}
	
	public static void RunRegistGcm()
	{
		gcmManager = new AndroidJavaObject("jp.clinks.lib.gcm.GcmManager", SenderId);
		gcmManager.Call("regist");
	}
	
	public static string GetRegisterationId()
	{
		// With no Java object yet, registration is started first, and the field read below stays
		// null or empty until it completes.
		if (gcmManager == null)
		{
			gcmManager = new AndroidJavaObject("jp.clinks.lib.gcm.GcmManager", SenderId);
			RunRegistGcm();
		}
		string id;
		// A null field becomes an empty string, so callers can test with IsNullOrEmpty.
		return ((id = gcmManager.Get<string>("mRegisterationId")) == null) ? string.Empty : id;
	}
	
	private void OnRegistrationIdReceived(string receivedId)
	{
		registrationId = GetRegisterationId();
	}
	
	private IEnumerator PollRegistrationId()
	{
		while (string.IsNullOrEmpty(registrationId))
		{
			// The wait comes before each read, so the first read happens no sooner than five
			// seconds after enabling.
			yield return new WaitForSeconds(5f);
			registrationId = GetRegisterationId();
		}
		OnRegistrationIdReceived(registrationId);
	}
	
	public void SendPushRegistPushToken()
	{
		StartCoroutine(RegistPushTokenRoutine());
	}
	
	private IEnumerator RegistPushTokenRoutine()
	{
		// The countdown uses frame time, and once it reaches zero the routine ends without sending
		// any request.
		float remainingSeconds = 10f;
		while (string.IsNullOrEmpty(CurrentRegistrationId))
		{
			remainingSeconds -= Time.deltaTime;
			if (remainingSeconds <= 0f)
			{
				yield break;
			}
			yield return null;
		}
		Hashtable requestParams = new Hashtable();
		requestParams["userID"] = GameDataHub.UserId;
		requestParams["deviceCode"] = AppStrings.RuntimeCode;
		requestParams["devicePushToken"] = CurrentRegistrationId;
		Api.Request("common/registPushToken", requestParams, new Action<object>(OnPushTokenResponse), null);
	}
	
	private void OnPushTokenResponse(object response)
	{
	}
}
