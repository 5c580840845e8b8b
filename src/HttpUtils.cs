/*
 * Wraps Unity WWW requests as static coroutines. Post sends each dictionary pair as a form field,
 * and Get sends a plain request. Both yield until the response arrives, pass it to the callback
 * whether or not it failed, and then log the error or the body.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using LitJson;

public class HttpUtils {	
	public HttpUtils(){
	}
	
	static IEnumerator Post(string url, Dictionary<string, string> postData, Action<WWW> callback){		
		WWWForm form = new WWWForm();
        foreach (KeyValuePair<string, string> postArg in postData)
        {
            form.AddField(postArg.Key, postArg.Value);
        } 
		WWW www = new WWW(url,form);		
		yield return www;
		callback(www);
		if(www.error!=null){
			Debug.Log("error is :"+www.error);			
		}else{
			Debug.Log("request result :"+www.text);
		}
	}
	
	static IEnumerator Get(string url, Action<WWW> callback){	    
		WWW www = new WWW(url);
		yield return www;
		callback(www);		
		if(www.error!=null){
			Debug.Log("error is :"+www.error);
		}else{
			Debug.Log("request result :"+www.text);
		}
	}
}
