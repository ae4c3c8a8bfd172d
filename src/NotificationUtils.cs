/*
 * Schedules and cancels a single Android local notification through a Java plugin class. Awake
 * creates the class handle, Start cancels the pending notification, and quitting schedules a bonus
 * reminder for the next bonus time.
 */
using UnityEngine;
using System;
using AdSystem;

	public class NotificationUtils : MonoBehaviour
{
    private static AndroidJavaClass _utils;

    private void Awake() {
        _utils = new AndroidJavaClass("net.agasper.unitynotification.UnityNotificationManager");
    }

    private static bool notificationAdded = false;

    private void Start() {
        RemoveNotification();
    }

    private void OnApplicationQuit() {
        StartNotification();
    }

    public static void StartNotification() {
        // The static flag limits scheduling to once per process.
        if (notificationAdded) return;
        notificationAdded = true;

        // The reward pref, 2000 when unset, is doubled and replaces "&value", which gives 4000 by
        // default.
        string bonusNotify = Localization.instance.Get("text_notification_bonus").Replace("&value", string.Format("{0:0}", PlayerPrefs.GetInt("rewarded_prize", 2000) * 2));
        AddNotification(
        		(long) World.player.get_next_bonus_time().Subtract(DateTime.Now).TotalSeconds, 
				GameConfData.Instance.m_AppName, 
				bonusNotify, 
				new Color32(0xb7, 0x1c, 0x1c, 255), true, true, true, "app_icon"
		);
    }
    //Удалить все оповещения
    public static void RemoveNotification() 
    {
		// Does nothing until Awake has created the handle; it cancels id 1, the same id that
		// AddNotification uses.
		if (_utils != null) 
		{
			_utils.CallStatic("CancelNotification", 1);
		}
	}

    //Добавить оповещение
    public static void AddNotification(long afterSeconds, string title, string message, 
		Color32 bgColor, bool sound = true, bool vibrate = true, bool lights = true, string bigIcon = "") {
        if (_utils != null) {
            // The delay is sent in milliseconds, the message twice, the flags as 1 or 0, and the
            // color packed as r*65536 + g*256 + b, so (1, 2, 3) becomes 66051.
            _utils.CallStatic("SetNotification", 
				1, 
				afterSeconds * 1000, 
				title, 
				message, 
				message, 
				sound ? 1 : 0,
                    vibrate ? 1 : 0,
                    lights ? 1 : 0,
                    bigIcon,
                    "notify_icon_small",
                    bgColor.r * 65536 + bgColor.g * 256 + bgColor.b
            );
		}
    }

    //Открытие ициложения в Маркете
    public static void OpenInMarket(string packageName)
	{
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + packageName);
    }
    public static string getPackageName()
    {
		return GameConfData.Instance.m_BundleAndroid;
    }

    public static string getVersionCode()
    {
        // The using block disposes the Java class handle after the call.
        using (AndroidJavaClass pluginClass = new AndroidJavaClass("com.unity3d.player.UnityPlayerNativeActivity"))
            return pluginClass.CallStatic<string>("getMyVersionCode");
    }

}
