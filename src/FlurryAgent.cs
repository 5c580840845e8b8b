/// <summary>
/// Flurry.  
/// Must create class and implement a FlurryAgent as needed in other scripts.
/// </summary>

#define USE_FLURRY

using UnityEngine;
using System.Collections.Generic;
using System;

public class FlurryAgent : IDisposable
{
    private static FlurryAgent _instance;
	private AndroidJavaClass cls_FlurryAgent = new AndroidJavaClass("com.flurry.android.FlurryAgent");
  
    public static FlurryAgent Instance
    {
        get
        {
            if (_instance == null)
            {           
			_instance = new FlurryAgent();
				
            }
            return _instance;
        }
    }
	
	public void onStartSession(string apiKey) 
	{
#if USE_FLURRY

		using(AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
				cls_FlurryAgent.CallStatic ("onStartSession", activity, apiKey);
		}

#endif
    }
	
	public void onEndSession()
	{
#if USE_FLURRY
		using(AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
				cls_FlurryAgent.CallStatic ("onEndSession", activity);
		}

#endif
    }

    public void logEvent(string eventId)
    {
#if USE_FLURRY
		using(AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
		using(AndroidJavaObject activity = cls_UnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity"))
			activity.Call("logEvent", eventId);
#endif
    }
	
	public void setContinueSessionMillis(long milliseconds) 
	{
#if USE_FLURRY
        cls_FlurryAgent.CallStatic("setContinueSessionMillis", milliseconds);
#endif
    }

    public void onError(string errorId, string message, string errorClass)
    {
#if USE_FLURRY
        cls_FlurryAgent.CallStatic("onError", errorId, message, errorClass);
#endif
    }
	
	public void onPageView()
	{
#if USE_FLURRY
        cls_FlurryAgent.CallStatic("onPageView");
#endif
    }
	
	public void setLogEnabled(bool enabled)
	{
#if USE_FLURRY
        cls_FlurryAgent.CallStatic("setLogEnabled", enabled);
#endif
    }
	
	public void setUserID(string userId)
	{
#if USE_FLURRY
        cls_FlurryAgent.CallStatic("setUserID", userId);
#endif
    }

    public void setAge(int age)
    {
#if USE_FLURRY
        cls_FlurryAgent.CallStatic("setAge", age);
#endif
    }
	
	public void setReportLocation(bool reportLocation) 
	{
#if USE_FLURRY
        cls_FlurryAgent.CallStatic("setReportLocation", reportLocation);
#endif
    }
	
	public void logEvent(string eventId, Dictionary<string, string> parameters)
    {
#if USE_FLURRY
        using (var map = new AndroidJavaObject("java.util.HashMap"))
        {
            var putMethod = AndroidJNIHelper.GetMethodID(map.GetRawClass(),"put", "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;");
            object[] args = new object[2];
            foreach (var element in parameters)
            {
                using (var key = new AndroidJavaObject("java.lang.String", element.Key))
                {
                    using (var value = new AndroidJavaObject("java.lang.String", element.Value))
                    {
                        args[0] = key;
                        args[1] = value;
                        AndroidJNI.CallObjectMethod(map.GetRawObject(),putMethod, AndroidJNIHelper.CreateJNIArgArray(args));
                    }
                }
            }

			using(AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			using(AndroidJavaObject activity = cls_UnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity"))
				activity.Call("logEvent", eventId, map);
        }
#endif
    }

    public void Dispose()
    {
        cls_FlurryAgent.Dispose();
    }
}
