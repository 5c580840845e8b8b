/*
 * Holds static request settings: the HTTP method names, a server base URL, a shared MyEnvironment
 * reference, and numeric request codes 1 to 5 for upload, rank and reward queries.
 */
using Privedex.Constant;
using UnityEngine;
using LitJson;


public class Rank{   
    public Rank(){
    }
 	
	static MyEnvironment environment = MyEnvironment.GetInstance();
	static string post = "POST";
	static string get = "GET";	
	static string host = "http://203.0.113.10:2015/game/wipeout";
    public static uint UPLOAD = 1;
    public static uint GET_RANK = 2;    
    public static uint GET_LAST_WEEK_RANK = 3;
    public static uint GET_REWARD = 4;
    public static uint HAVE_GOT_REWARD = 5;
	
   static void print(object s)
    {
        Debug.Log(s);
    }
}
