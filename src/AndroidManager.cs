using UnityEngine;

/// <summary>
/// What the device reports about its Android version.
/// </summary>
public class AndroidManager {

	private static AndroidManager sManager;

	public static AndroidManager GetInstance(){
		if( sManager == null ){
			sManager = new AndroidManager();
		}
		return sManager;
	}

	//"Android OS 4.0.4 / API-15": true above 2.3
	public bool largeThan23(){
		string[] v = SystemInfo.operatingSystem.Split(' ')[2].Split('.');
		int major = int.Parse(v[0]);
		int minor = v.Length > 1 ? int.Parse(v[1]) : 0;
		return major > 2 || (major == 2 && minor > 3);
	}
}
