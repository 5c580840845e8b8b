/*
 * Static bridge from the game to its Android activity. Each method looks up the current activity
 * through UnityPlayer's static currentActivity field and calls one Java method on it by name,
 * repeating the lookup on every call. Every exception is caught and passed to Log.D, so no method
 * here throws. When a call fails, the void methods simply do nothing, the two bool queries return
 * false and GetServerTime returns -1.
 */
using Dev;
using Exception = System.Exception;

public class Platform
{

    public static int LAND_BOTTOM = 1;
    public static int LAND_BOTTOM_LEFT = 2;
    public static int LAND_TOP_RIGHT = 3;


    /// <summary>
    /// Returns what the activity's isFullScreenSmallIsReady reports. A thrown call also yields
    /// false, so false can mean either not ready or unreachable.
    /// </summary>
    public static bool IsFullScreenSmallIsReady()
    {
        try
        {
            UnityEngine.AndroidJavaClass jc2 = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");	// 获得unity3d里面的Java的AndroidJavaClass类
            UnityEngine.AndroidJavaObject jo2 = jc2.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");	// 获得jar包里面的Java对象类（继承了Activity类）

            return jo2.Call<bool>("isFullScreenSmallIsReady");						// 调用jar包里面的对象方法逻辑 
        }
        catch (Exception e)
        {
            Log.D(e);
        }
        return false;
    }

    /// <summary>
    /// Follows the same pattern as the readiness check, asking whether that view is showing.
    /// </summary>
    public static bool IsFullScreenSmallIsShowing()
    {
        try
        {
            UnityEngine.AndroidJavaClass jc2 = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");	// 获得unity3d里面的Java的AndroidJavaClass类
            UnityEngine.AndroidJavaObject jo2 = jc2.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");	// 获得jar包里面的Java对象类（继承了Activity类）

            return jo2.Call<bool>("isFullScreenSmallIsShowing");						// 调用jar包里面的对象方法逻辑 
        }
        catch (Exception e)
        {
            Log.D(e);
        }
        return false;
    }

    /// <summary>
    /// Fire-and-forget: no result comes back, so callers can't tell whether the Java side showed
    /// anything.
    /// </summary>
    public static void ShowExitAds()
    {
        try
        {
            UnityEngine.AndroidJavaClass jc2 = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");	// 获得unity3d里面的Java的AndroidJavaClass类
            UnityEngine.AndroidJavaObject jo2 = jc2.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");	// 获得jar包里面的Java对象类（继承了Activity类）

            jo2.Call("showExitAds");
        }
        catch (Exception e)
        {
            Log.D(e);
        }
    }

    /// <summary>
    /// Counterpart of ShowExitAds, with the same no-result call.
    /// </summary>
    public static void HideExitAds()
    {
        try
        {
            UnityEngine.AndroidJavaClass jc2 = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");	// 获得unity3d里面的Java的AndroidJavaClass类
            UnityEngine.AndroidJavaObject jo2 = jc2.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");	// 获得jar包里面的Java对象类（继承了Activity类）

            jo2.Call("hideExitAds");
        }
        catch (Exception e)
        {
            Log.D(e);
        }
    }

    /// <summary>
    /// Nothing is returned, so the caller gets no confirmation that ads appeared.
    /// </summary>
    public static void ShowAds()
    {
        try
        {
            UnityEngine.AndroidJavaClass jc2 = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");	// 获得unity3d里面的Java的AndroidJavaClass类
            UnityEngine.AndroidJavaObject jo2 = jc2.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");	// 获得jar包里面的Java对象类（继承了Activity类）

            jo2.Call("showAds");
        }
        catch (Exception e)
        {
            Log.D(e);
        }
    }

    /// <summary>
    /// Counterpart of ShowAds; calling it does not depend on ShowAds having run first on this side.
    /// </summary>
    public static void HideAds()
    {
        try
        {
            UnityEngine.AndroidJavaClass jc2 = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");	// 获得unity3d里面的Java的AndroidJavaClass类
            UnityEngine.AndroidJavaObject jo2 = jc2.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");	// 获得jar包里面的Java对象类（继承了Activity类）

            jo2.Call("hideAds");
        }
        catch (Exception e)
        {
            Log.D(e);
        }
    }

    /// <summary>
    /// Logs its name before the call, so the Log.D output shows the attempt even when the call then
    /// throws.
    /// </summary>
    public static void ShowFeatureview()
    {
        try
        {
            Log.D("ShowFeatureview");

            UnityEngine.AndroidJavaClass jc2 = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");	// 获得unity3d里面的Java的AndroidJavaClass类
            UnityEngine.AndroidJavaObject jo2 = jc2.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");	// 获得jar包里面的Java对象类（继承了Activity类）

            jo2.Call("showFeatureview");
        }
        catch (Exception e)
        {
            Log.D(e);
        }
    }

    /// <summary>
    /// type is passed unchanged as the Java method's single int argument, and the Java side defines
    /// what it means.
    /// </summary>
    public static void ShowFeatureviewRect(int type)
    {
        try
        {
            Log.D("ShowFeatureviewRect");

            UnityEngine.AndroidJavaClass jc2 = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");	// 获得unity3d里面的Java的AndroidJavaClass类
            UnityEngine.AndroidJavaObject jo2 = jc2.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");	// 获得jar包里面的Java对象类（继承了Activity类）

            jo2.Call("showFeatureviewRect", type);
        }
        catch (Exception e)
        {
            Log.D(e);
        }
    }

    /// <summary>
    /// A single hide call with no argument, used after either show variant.
    /// </summary>
    public static void HideFeatureview()
    {
        try
        {
            UnityEngine.AndroidJavaClass jc2 = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");	// 获得unity3d里面的Java的AndroidJavaClass类
            UnityEngine.AndroidJavaObject jo2 = jc2.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");	// 获得jar包里面的Java对象类（继承了Activity类）

            jo2.Call("hideFeatureview");
        }
        catch (Exception e)
        {
            Log.D(e);
        }
    }

    /// <summary>
    /// Only starts the purchase for id; no outcome is returned to the caller.
    /// </summary>
    public static void Purchase(int id)
    {

        try
        {
            UnityEngine.AndroidJavaClass jc2 = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");	// 获得unity3d里面的Java的AndroidJavaClass类
            UnityEngine.AndroidJavaObject jo2 = jc2.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");	// 获得jar包里面的Java对象类（继承了Activity类）

            jo2.Call("purchase", id);
        }
        catch (Exception e)
        {
            Log.D(e);
        }
    }

    /// <summary>
    /// The server's date as yyyymmdd. As with the readiness check, a thrown bridge call reads as
    /// unknown: -1.
    /// </summary>
    public static int GetServerTime()
    {
        try
        {
            UnityEngine.AndroidJavaClass jc2 = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");	// 获得unity3d里面的Java的AndroidJavaClass类
            UnityEngine.AndroidJavaObject jo2 = jc2.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");	// 获得jar包里面的Java对象类（继承了Activity类）

            return jo2.Call<int>("getServerTime");
        }
        catch (Exception e)
        {
            Log.D(e);
        }
        return -1;
    }

    public static void MoreGame()
    {
        try
        {
            UnityEngine.AndroidJavaClass jc2 = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");	// 获得unity3d里面的Java的AndroidJavaClass类
            UnityEngine.AndroidJavaObject jo2 = jc2.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");	// 获得jar包里面的Java对象类（继承了Activity类）

            jo2.Call("moreGame");
        }
        catch (Exception e)
        {
            Log.D(e);
        }
    }

    /// <summary>
    /// on is forwarded as the Java method's boolean argument.
    /// </summary>
    public static void Notification(bool on)
    {
        try
        {
            UnityEngine.AndroidJavaClass jc2 = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");	// 获得unity3d里面的Java的AndroidJavaClass类
            UnityEngine.AndroidJavaObject jo2 = jc2.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");	// 获得jar包里面的Java对象类（继承了Activity类）

            jo2.Call("notification", on);
        }
        catch (Exception e)
        {
            Log.D(e);
        }
    }
}
