// Stand-in for the maker's Android SDK binding (rich media and push): configure and session calls are kept in static
// fields, a rich-media show is printed, and the system language is the device's language setting.
using System;
using UnityEngine;

public class CytaVanSdkBinding
{
	public static readonly CytaVanSdkBinding Instance = new CytaVanSdkBinding();

	public static string AppKey, RichMediaSessionKey, PushSessionKey, PushSenderId;

	public void CytaVanSdkConfigure(int mode, string appKey)
	{
		AppKey = appKey;
	}

	public void AMRichMediaStartSession(int mode, string appKey)
	{
		RichMediaSessionKey = appKey;
	}

	public void AMPushServiceStartSession(int mode, string appKey, string senderId)
	{
		PushSessionKey = appKey;
		PushSenderId = senderId;
	}

	public void AMRichMediaShow(string place)
	{
		EngineHost.Report("[richmedia] show");
	}

	public string CytaVanSDKCurrentSystemLanguage()
	{
		return Application.systemLanguage.ToString();
	}
}

// Rich-media and push events of the binding; the blank SDK raises none.
public static class RichMediaService
{
	public static event Action<string> willShowEvent, didCloseEvent;
}

public static class PushService
{
	public static event Action<string> didReceiveRemoteNotificationStatisticEvent;
}
