/*
 * Places the exit dialog's anchors based on MyEnvironment.AddFree. When it is set, the 0.2 / 0.5
 * layout is applied at once and Update is disabled. Otherwise the 0.4 / 0.1 layout is used until
 * testAndroid reports no ad showing. Update then switches to the 0.2 / 0.5 layout once, guarded by
 * guan, which OnEnable resets.
 */
using UnityEngine;
using Privedex.Constant;

public class ExitPage : MonoBehaviour {
	public UIAnchor[]tt;

	public UIAnchor t;
	private bool guan = false;
	void OnEnable()
	{
		guan = false;
        if (MyEnvironment.GetInstance().AddFree)
        {
            enabled = false;
            t.enabled = true;
            t.relativeOffset.y = 0.2f;
            for (int i = 0; i < tt.Length; i++)
            {
                tt[i].relativeOffset.y = 0.5f;
                tt[i].enabled = true;
            }
        }
        else
        {
            t.enabled = true;
            t.relativeOffset.y = 0.4f;
            for (int i = 0; i < tt.Length; i++)
            {
                tt[i].relativeOffset.y = 0.1f;
                tt[i].enabled = true;
            }
        }
	}
	void Update()
	{
		if (guan)
		{
			return;
		}
		if (! testAndroid.isAdsShowing())
		{
			t.relativeOffset.y = 0.2f;
			t.enabled = true;
			for (int i = 0; i < tt.Length; i++)
			{
				tt[i].relativeOffset.y = 0.5f;
				tt[i].enabled = true;
			}
			guan = true;
		}
	}
}
