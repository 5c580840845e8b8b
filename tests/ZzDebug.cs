using System;
using Privedex.Constant;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class ZzDebug
{
	ITestOutputHelper o;
	public ZzDebug(ITestOutputHelper o) { this.o = o; }
	[Fact]
	public void Dbg()
	{
		using (Play play = new Play()) {
			MenuTests.Saved(play, "");
			play.Run("wait 6; click Settings_Button; click replay; click Settings_Quit; click level; wait 2; click gogogo; wait 2; click next; wait 2; tap 600 240; swipe 100 240 300 240; wait 11");
			GameController g = GameController.instance;
			FingerListenner f = g.GetComponent<FingerListenner>();
			o.WriteLine("die " + g.player_die + " rep " + g.isReplay + " start " + g.gamestart + " v " + f.v + " ctl " + g.playerController.isControllable + " ts " + Time.timeScale + " touch " + Input.touchCount);
			o.WriteLine("bp " + g.ui.back_page.enabled + " tt " + g.ui.back_page.tt.enabled + " life " + g.life);
			for (int i = 0; i < 10; i++) { Engine.Run(0.5f); o.WriteLine("die " + g.player_die + " bp " + g.ui.back_page.enabled + " tt " + g.ui.back_page.tt.enabled); }
			FingerGestures.Down(0, new Vector2(100, 240));
			Engine.Step();
			FingerGestures.Move(0, new Vector2(200, 240));
			o.WriteLine("v " + f.v + " die " + g.player_die);
			Engine.Step();
			o.WriteLine("v " + f.v + " die " + g.player_die + " " + string.Join(",", Engine.Errors));
		}
	}
}
