/*
 * On devices below SysLevelHigh, replaces the label with a message that endless mode needs a
 * better device.
 */
using UnityEngine;

public class EndlessTips : MonoBehaviour 
{
    public UILabel text;
	
	void Awake () 
    {
	    if(!SysInfoManager.SysLevelHigh)
        {
            text.text = "Promote your device\nto play EndlessMode.";
        }
	}
	
	
}
