using UnityEngine;

/// <summary>
/// Despite the name, every value is stored as a string in PlayerPrefs, not in files.
/// </summary>
public class FileUtils 
{
	private string _syspath = string.Empty;																//系统储存目录
	
	
	public FileUtils()
	{
		_syspath = "Data";
	}
	
	private static FileUtils _instance = null;
	
	/// <summary>
	/// Gets the instance.获取文件实例对象
	/// </summary>
	/// <returns>
	/// The instance.
	/// </returns>
	public static FileUtils getInstance()
	{
		if(_instance == null)
		{
			_instance= new FileUtils();
		}
		
		return _instance;
	}
	#region StreamingAssets目录读取文件
	/// <summary>
	/// Reads the streaming file.读取 StreamingAssets下的文件
	/// </summary>
	/// <returns>
	/// The streaming file.
	/// </returns>
	public string readStreamingFile(string name)
	{	
		#region Unity And Windows
		if(PlayerPrefs.HasKey(name))
		{
			return PlayerPrefs.GetString(name);
		}
		return null;
		#endregion		
	}
	#endregion
	#region root写入
	/// <summary>
	/// Writes the file.写入文件
	/// </summary>
	/// <returns>
	/// The file.
	/// </returns>
	public void WriteFile(string name,object info)
	{
		// Stores info.ToString(). Readers parse it back, so the type's string form must
		// round-trip.
		WriteFile(name,info.ToString(),true);
	}
	
	public void WriteFile(string name,string info,bool overwrite)
	{
		// With overwrite false nothing is written at all.
		if(overwrite)
		{
			PlayerPrefs.SetString(name,info);
		}
		
	}
	#endregion
	#region root读取
	/// <summary>
	/// Reads the file.读取系统文件数据
	/// </summary>
	/// <returns>
	/// The file.
	/// </returns>
	public string ReadFile(string name)
	{
		if(PlayerPrefs.HasKey(name))
		{
			return PlayerPrefs.GetString(name);
		}
		else
		{
			return null;
		}
	}
	
	/// <summary>
	/// A missing key yields 0. A stored non-numeric string makes int.Parse throw.
	/// </summary>
	public int ReadInt(string name)
	{
		if(PlayerPrefs.HasKey(name))
		{
			return int.Parse(PlayerPrefs.GetString(name));
		}
		else
		{
			return 0;
		}
	}
	
	/// <summary>
	/// A missing key yields 0. The text must parse as a float.
	/// </summary>
	public float ReadFloat(string name)
	{
		if(PlayerPrefs.HasKey(name))
		{
			return float.Parse(PlayerPrefs.GetString(name));
		}
		else
		{
			return 0;
		}
	}
	
	/// <summary>
	/// A missing key yields false. Only "True"/"False" text, in any case, parses.
	/// </summary>
	public bool ReadBool(string name)
	{
		if(PlayerPrefs.HasKey(name))
		{
			return bool.Parse(PlayerPrefs.GetString(name));
		}
		else
		{
			return false;
		}
	}
	#endregion
	
	private void DeleteFile(string name)
	{
		if(PlayerPrefs.HasKey(name))
		{
			PlayerPrefs.DeleteKey(name);
		}
	}
}
