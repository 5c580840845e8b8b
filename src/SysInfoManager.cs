using UnityEngine;

/// <summary>
/// Tells a high-end device from a low-end one by what it reports: at least 1 GB of memory and two
/// cores. Low-end devices play the low-detail scene and have no endless mode.
/// </summary>
public class SysInfoManager {

	public static bool SysLevelHigh{
		get{
			return SystemInfo.systemMemorySize >= 1024 && SystemInfo.processorCount >= 2;
		}
	}
}
