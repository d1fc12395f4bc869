/*
 * Scene-level xUnit checks run through Play commands. Each test loads a scene, advances game time
 * with waits, pokes objects with calls, hits, triggers and input, then reads objects back as text
 * through show and saved values through prefs. They cover notices and talk text, the hander menu's
 * run start, store and reloads, the bench toggles, road wrap, wind, mill and police light, and HUD
 * helpers such as pause, the mirror and the gamepad cursor. Most tests end by requiring
 * Engine.Errors to be empty, so any logged error fails them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OtherTests
{
	/// <summary>
	/// Reads the vertical pixel offset of a notice's text, the value the stacking asserts compare.
	/// </summary>
	static float Offset(Transform notice) => notice.GetComponent<NotificationController>().text.pixelOffset.y;

	[Fact]
	public void NoticesStackAndGoAfterTheirTimeAndPooledNoticeAndTalkShowText()
	{
		Play.Scene();
		Play.Do("click Achievement");
		Play.Do("wait 2");
		Play.Do("click Message");
		Play.Do("wait 1.5");
		// At this point the achievement notice is 3.5 s old and the message 1.5 s old.
		Transform engine = GameObject.Find("NotificationEngine").transform;
		Assert.Equal(2, engine.childCount);
		// The newest on top, the older one slot lower (32 pixels).
		Assert.Equal(-35f, Offset(engine.GetChild(0)), 0);
		Assert.Equal(-3f, Offset(engine.GetChild(1)), 0);
		Assert.Equal("Achievement Unlocked: 500 Points", Play.Do("show NotificationEngine/Notification(Clone)/text"));
		// 5 s shown, 1 s fading: the first goes and the second moves up.
		Play.Do("wait 3.5");
		// The achievement is now 7 s old, past 5 + 1, and gone, while the message, 5 s old,
		// remains and takes the top slot at -3.
		Assert.Equal("Notifications are easy", Play.Do("show NotificationEngine/Notification(Clone)/text"));
		Assert.Equal(-3f, Offset(engine.GetChild(0)), 0);
		// Two more seconds put the message at 7 s, so the engine has no notices left.
		Play.Do("wait 2");
		Assert.Equal(0, engine.childCount);

		// menu NCU raises the unlock notice, whose state and English text are then read back.
		Play.Do("call menu NCU");
		Assert.Contains("state=notify", Play.Do("show mynotification(Clone)"));
		Assert.Equal("New Car Unlocked!", Play.Do("show mynotification(Clone)/en"));
		Play.Do("call talk doer Hello");
		Assert.Equal("Hello", Play.Do("show talk"));
		// The talk line is cleared within 1.1 s.
		Play.Do("wait 1.1");
		Assert.Equal("", Play.Do("show talk"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void HanderStartsTheRunRunsTheStoreAndReloadsScenes()
	{
		Play.Scene("hander");
		Play.Do("call buttons handle start");
		Assert.StartsWith("active=False", Play.Do("show RoadsMove"));
		Assert.Contains("scale=(0.0, 0.0, 0.0)", Play.Do("show menuPanel"));
		Assert.DoesNotContain("scale=", Play.Do("show HUD"));
		// storein slides the end panel out left and the store panel in from the right; backstore
		// later reverses both.
		Play.Do("call buttons handle storein");
		Assert.EndsWith("state=endPanelGoLeft", Play.Do("show endPanel"));
		Assert.EndsWith("state=endPanelComeRight", Play.Do("show storePanel"));
		// store1 11 selects item 11, titled Tank; buying it saves 100 under st_11, moves its
		// button to 1/9 and the price to 2 JD.
		Play.Do("call buttons store1 11");
		Assert.Equal("Tank", Play.Do("show TextTitle"));
		Play.Do("call buttons buybutt 1");
		Assert.Equal("100", Play.Do("prefs st_11"));
		Assert.Equal("1/9", Play.Do("show st1_Button11/p"));
		Assert.Equal("2 JD", Play.Do("show PanelRight/Text1/buy/p"));
		Play.Do("call buttons handle backstore");
		Assert.EndsWith("state=endPanelComeLeft", Play.Do("show endPanel"));
		Assert.EndsWith("state=endPanelGoRight", Play.Do("show storePanel"));

		// Retry reloads this scene straight into the run, in normal time after a slow motion; reset
		// loads the game scene.
		Play.Do("call buttons handle power");
		Play.Do("wait 0.3");
		Play.Do("call buttons handle retry");
		Play.Do("wait 1");
		Assert.Equal(1f, Time.timeScale);
		Assert.StartsWith("active=False", Play.Do("show RoadsMove"));
		Assert.Equal("0", Play.Do("prefs docont"));
		Play.Do("call buttons handle reset");
		Play.Do("wait 1");
		// The game scene's menu shows the same unlock count as a first start.
		Assert.Equal("01/25", Play.Do("show unlohow"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void BenchButtonsToggleShadowsAndCullingAndSwitchBloomOff()
	{
		Play.Scene("bench");
		Assert.EndsWith("shadows=Hard", Play.Do("show \"Directional light\""));
		Assert.EndsWith("occlusionCulling=True", Play.Do("show \"Main Camera\""));
		// Each bench button toggles, so this first round turns shadows, culling and bloom off.
		Play.Do("call bench butt shadows");
		Play.Do("call bench butt culling");
		Play.Do("call bench butt bloom");
		Assert.EndsWith("shadows=None", Play.Do("show \"Directional light\""));
		Assert.EndsWith("occlusionCulling=False off=Bloom", Play.Do("show \"Main Camera\""));
		// A second press of shadows and culling restores them; bloom is not pressed again, so the
		// camera check uses Contains rather than EndsWith.
		Play.Do("call bench butt shadows");
		Play.Do("call bench butt culling");
		Assert.EndsWith("shadows=Hard", Play.Do("show \"Directional light\""));
		Assert.Contains("occlusionCulling=True", Play.Do("show \"Main Camera\""));
	}

	[Fact]
	public void RoadsWrapWindWandersInItsBoxMillTurnsPoliceLightBlinks()
	{
		Play.Scene();
		Assert.Contains("position=(0.0, 0.0, -37.5)", Play.Do("show road"));
		// From -37.5 to -75 in one second: the road moves 37.5 units a second toward -z.
		Play.Do("wait 1");
		Assert.Contains("position=(0.0, 0.0, -75.0)", Play.Do("show road"));
		// Past -104.7 the road jumps to 164.3 and goes on.
		Play.Do("wait 1.8");
		Assert.Contains("position=(0.0, 0.0, 126.8)", Play.Do("show road"));
		Assert.Contains("0.0, 190.0)", Play.Do("show mill"));
		// After 10 s the wind has left the origin but stays in its box: x in -200..300, z in
		// -300..170, y at 0.
		Play.Do("wait 10");
		Vector3 w = GameObject.Find("wind").transform.position;
		Assert.NotEqual(Vector3.zero, w);
		Assert.True(w.x >= -200f && w.x <= 300f && w.z >= -300f && w.z <= 170f && w.y == 0f);

		Play.Do("call menu handleb retry2");
		Play.Do("wait 6");
		// Two reads 0.3 s apart must disagree on whether the siren's intensity is 0, which shows
		// the light blinked between them.
		string a = Play.Do("show CarAI(Clone)/siren");
		Play.Do("wait 0.3");
		string b = Play.Do("show CarAI(Clone)/siren");
		Assert.NotEqual(a.Contains("intensity=0 "), b.Contains("intensity=0 "));
		// The spot light is off in daytime.
		Assert.EndsWith("off=Light", Play.Do("show spot"));
		// Each spawn's own heading (sand) and emission (juggle sparks).
		Play.Do("enter trigger Sand1");
		Play.Do("wait 0.2");
		Play.Do("exit trigger Sand1");
		// More than one distinct y heading among the tornadosc objects means the spawns do not all
		// share one heading.
		Assert.True(Object.FindObjectsOfType<tornadosc>().Select(t => t.transform.eulerAngles.y).Distinct().Count() > 1);
		// Ten juggle hits spawn sparks, and both emission states must appear among them.
		for (int i = 0; i < 10; i++)
		{
			Play.Do("hit Car juggle");
		}
		Assert.Equal(2, Object.FindObjectsOfType<ParticleSystem>().Where(p => p.name == "jugglehitsp(Clone)").Select(p => p.enableEmission).Distinct().Count());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void UIHelpersTimeScaleMirrorPlatformWeaponLockAndCursor()
	{
		Play.Scene();
		// show timescale reads the HUD label: 1 before the run, 0 while paused.
		Assert.Equal("1", Play.Do("show timescale"));
		Play.Do("call menu handleb retry2");
		Play.Do("wait 1");
		Play.Do("call menu handleb pause");
		Assert.Equal("0", Play.Do("show timescale"));
		// Each click on the mirror toggles the rear view, first off and then on.
		Play.Do("call mirror OnPointerClick");
		Assert.StartsWith("active=False", Play.Do("show RearView"));
		Play.Do("call mirror OnPointerClick");
		Assert.StartsWith("active=True", Play.Do("show RearView"));
		// The touch controls are for phones; this is the desktop build.
		Assert.StartsWith("active=False", Play.Do("show touch"));
		// The cart pushes a police car; the run's objects go after the game over.
		Play.Do("call menu handleb pause");
		Play.Do("wait 3");
		Play.Do("hit cart Dangerous CarAI(Clone)");
		// The cart's hit sets the police car's velocity to (5, 5, 5).
		Assert.Contains("velocity=(5.0, 5.0, 5.0)", Play.Do("show CarAI(Clone)"));
		Assert.NotNull(GameObject.Find("_wor(Clone)"));
		Play.Do("hit Car Dangerous");
		// 20 s after the crash the run's _wor(Clone) object is gone.
		Play.Do("wait 20");
		Assert.Null(GameObject.Find("_wor(Clone)"));

		// Buying a next-run item locks its button when the scene comes back.
		Play.Scene("hander");
		Play.Do("call buttons handle storein");
		Play.Do("call buttons store1 41");
		Play.Do("call buttons buybutt 4");
		Play.Do("call buttons handle retry");
		Play.Do("wait 0.1");
		Assert.EndsWith("interactable=False", Play.Do("show st1_Button41"));
		Assert.EndsWith("interactable=True", Play.Do("show st1_Button42"));

		// The gamepad cursor goes left onto the middle store button.
		Play.Do("axis cursorX -1");
		// Holding cursorX at -1 for 0.8 s moves the selection, and setting it back to 0 stops it
		// before the check.
		Play.Do("wait 0.8");
		Play.Do("axis cursorX 0");
		Assert.EndsWith("selected=st1_Button32", Play.Do("show EventSystem"));
		Assert.Empty(Engine.Errors);
	}
}
