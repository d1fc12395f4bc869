/*
 * Run checks in the main scene. After retry2 starts a run, tests drive the car with TurnLeft,
 * TurnRight and Space, hit and trigger objects, and wait game time. They then assert on the car's
 * transform, its distance per second, HUD text, saved prefs and the manager's fields. The helpers
 * look up the car and manager by name and type on every use, so they always see the current
 * scene's objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.Vehicles.Car;
using Xunit;

public class RunTests
{
	static Transform Car => GameObject.Find("Car").transform;
	static managerSc Man => Object.FindObjectOfType<managerSc>();

	// How far the car goes in the next second.
	static float Meter()
	{
		// Distance covered in one second of game time; after the game over the car stands still,
		// so this gives 0.
		Vector3 p = Car.position;
		Play.Do("wait 1");
		return Vector3.Distance(p, Car.position);
	}

	// The pop-up notices shown so far (doinfo spawns a new one each time).
	static string[] Infos() => Object.FindObjectsOfType<Text>().Select(t => t.text).ToArray();

	/// <summary>
	/// Counts live skid trails by their clone name.
	/// </summary>
	static int Trails() => Object.FindObjectsOfType<GameObject>().Count(g => g.name == "SkidTrail(Clone)");

	[Fact]
	public void TurnLeftTurnsTheCarStandoffSlowsItAndKeysReachTheButtons()
	{
		Play.Scene();
		Play.Do("call menu handleb retry2");
		Play.Do("wait 4");
		Vector3 p = Car.position;
		Play.Do("press TurnLeft");
		Play.Do("wait 1");
		Play.Do("release TurnLeft");
		// Heading 0 swung left past -90, and the car went forward and to the left.
		Assert.InRange(Car.eulerAngles.y, 200f, 300f);
		Assert.True(Car.position.x < p.x - 5f && Car.position.z > p.z);
		float cruise = Meter();
		// Cruise speed is 15 to 25 units a second; Space, and both turn keys held together, must
		// each cut it below 60 %.
		Assert.InRange(cruise, 15f, 25f);
		Play.Do("press Space");
		Play.Do("wait 2");
		Assert.True(Meter() < cruise * 0.6f);
		Play.Do("release Space");
		Play.Do("wait 2");
		Play.Do("press TurnLeft");
		Play.Do("press TurnRight");
		Play.Do("wait 2");
		Assert.True(Meter() < cruise * 0.6f);
		Play.Do("release TurnLeft");
		Play.Do("release TurnRight");
		Play.Do("press MenuP");
		Play.Do("release MenuP");
		Assert.Contains("state=bp1_in", Play.Do("show bluep1"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ALongFullLockTurnScoresAnUltimateSkidAndCountsIt()
	{
		Play.Scene();
		Play.Do("call menu handleb retry2");
		Play.Do("wait 4");
		// About 0.8 s past the skid threshold: a plain skid, not counted.
		Play.Do("press TurnLeft");
		Play.Do("wait 1");
		Play.Do("release TurnLeft");
		Play.Do("wait 1");
		Assert.Contains("</color>: Skid! +", Play.Do("show marker/row0"));
		Play.Do("press TurnLeft");
		// Held for 2.5 s, the turn scores an Ultimate Skid in the next row.
		Play.Do("wait 2.5");
		Play.Do("release TurnLeft");
		Play.Do("wait 0.5");
		Assert.Contains("</color>: Ultimate Skid! +", Play.Do("show marker/row1"));
		// A drift (standoff while turning) leaves rear trails; the game over spawns no more.
		Play.Do("press TurnLeft");
		Play.Do("wait 0.2");
		Play.Do("press Space");
		Play.Do("wait 1");
		int trails = Trails();
		Assert.True(trails > 0);
		Play.Do("hit Car Dangerous");
		Play.Do("wait 0.1");
		Assert.Equal(trails, Trails());
		Play.Do("wait 0.3");
		// phoeca finishes the results, after which skyline 06 holds 1, the counted ultimate skid.
		Play.Do("call menu phoeca");
		Play.Do("wait 1.5");
		Assert.Equal("1", Play.Do("prefs skyline 06"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void JuggleScoresAFenceBreaksAtNightAndAPoliceHitEndsTheRun()
	{
		Play.Scene();
		PlayerPrefs.SetInt("fence_lev", 1);
		Play.Do("call menu handleb retry2");
		// Circling keeps the car in stage 1, away from the stage 2 line.
		Play.Do("press TurnLeft");
		Play.Do("wait 5");
		// The first fence hit, 5 s into the run, leaves fence1 standing.
		Play.Do("hit Car Untagged fence1");
		Assert.StartsWith("active=True", Play.Do("show Fence1/fence1"));
		Play.Do("hit Car juggle");
		Play.Do("wait 1");
		Assert.Contains("</color>: Juggle! +", Play.Do("show marker/row0"));
		// Night comes 40 s into the run, and the spot light with it.
		Play.Do("wait 36");
		// 5 + 1 + 36 = 42 s into the run, which is past the 40 s night.
		Assert.DoesNotContain("off=Light", Play.Do("show spot"));
		Play.Do("hit Car Untagged fence1");
		Assert.StartsWith("active=False", Play.Do("show Fence1/fence1"));
		Assert.StartsWith("active=True", Play.Do("show Fence3/fence3"));
		Play.Do("release TurnLeft");
		Play.Do("wait 1");
		Play.Do("hit Car Dangerous CarAI(Clone)");
		// A police car's hit ends the run at once, and the car no longer moves.
		Assert.True(Man.gameOver);
		Assert.Equal(0f, Meter());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PoliceCarsSpawnAndChaseAndAWreckIsCountedAndDespawned()
	{
		Play.Scene();
		Play.Do("call menu handleb retry2");
		// There is no police car 2.5 s in and one at 3.5 s, spawned 90 to 110 units away and
		// closing by more than 5 units in the next 2 s.
		Play.Do("wait 2.5");
		Assert.Null(GameObject.Find("CarAI(Clone)"));
		Play.Do("wait 1");
		Transform ai = GameObject.Find("CarAI(Clone)").transform;
		float d = Vector3.Distance(ai.position, Car.position);
		Assert.InRange(d, 90f, 110f);
		Play.Do("wait 2");
		Assert.True(Vector3.Distance(ai.position, Car.position) < d - 5f);
		// Hit by the player's car, the police car stops at once and stays active for a while, but
		// is gone 5.1 s after the hit.
		Play.Do("hit CarAI(Clone) Player Car");
		Play.Do("wait 0.1");
		Vector3 p = ai.position;
		Play.Do("wait 1");
		Assert.Equal(p, ai.position);
		Assert.True(ai.gameObject.activeSelf);
		Play.Do("wait 4");
		Assert.False(ai.gameObject.activeSelf);
		// The base's heat (6) brings SWAT cars and tanks among the spawns.
		Play.Do("enter trigger mbase");
		Play.Do("wait 40");
		Assert.NotNull(GameObject.Find("CarAI2(Clone)"));
		Assert.NotNull(GameObject.Find("CarAI3(Clone)"));
		Play.Do("hit Car Dangerous");
		Play.Do("wait 0.3");
		Play.Do("call menu phoeca");
		Play.Do("wait 1.5");
		// skyline 02 counts the wrecked police car.
		Assert.Equal("1", Play.Do("prefs skyline 02"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheClockRunsTheGateOpensAndAnEmptyTankEndsTheRun()
	{
		Play.Scene();
		// Level 15: 16 × 40 s = 640 s of fuel, past the gate's ten minutes.
		PlayerPrefs.SetInt("gas_lev", 15);
		Play.Do("call menu handleb retry2");
		// At 32 s the fuel bar is 1 - 32/640 = 0.95.
		Play.Do("wait 32");
		Assert.Equal("00:32", Play.Do("show time"));
		Assert.EndsWith("value=0.95", Play.Do("show gas"));
		Assert.Equal("09:27", Play.Do("show THREEMESH1"));
		// At 502 s there is no warning yet, and by 522 s the critical notice is up; the gate opens
		// by 602 s, past its ten minutes, and the tank runs dry by 642 s, past 640.
		Play.Do("wait 470");
		Assert.DoesNotContain("Gas tank critical!", Infos());
		Play.Do("wait 20");
		Assert.Contains("Gas tank critical!", Infos());
		Assert.Contains("state=(none)", Play.Do("show Gate"));
		Play.Do("wait 80");
		Assert.Contains("state=OpenGate", Play.Do("show Gate"));
		Assert.Equal("00:00", Play.Do("show THREEMESH1"));
		Assert.False(Man.gameOver);
		Play.Do("wait 40");
		Assert.Contains("Gas depleted!", Infos());
		Assert.True(Man.gameOver);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void StageLinesOpenTheFencesRaiseHeatAndShowTheStage()
	{
		Play.Scene();
		Play.Do("call menu handleb retry2");
		Play.Do("wait 9");
		Assert.StartsWith("active=False", Play.Do("show lamp1"));
		Assert.Equal(1, Man.heatlev);
		// Straight on, the car crosses z 100 about 10.5 s in.
		Play.Do("wait 3");
		Assert.Equal("Stage 2!", Play.Do("show info(Clone)/box/en"));
		Assert.StartsWith("active=False", Play.Do("show Fence1/fence1"));
		Assert.StartsWith("active=True", Play.Do("show Fence3/fence3"));
		Assert.StartsWith("active=True", Play.Do("show lamp1"));
		// Stage 2 raises heat from 1 to 3 and the multiplier to 2.1; stage 3 takes heat to 5 and
		// the multiplier to 3.1.
		Assert.Equal(3, Man.heatlev);
		Assert.Equal("2.1", Play.Do("show mult"));
		// A right turn takes it past x 170: stage 3.
		Play.Do("press TurnRight");
		Play.Do("wait 0.75");
		Play.Do("release TurnRight");
		Play.Do("wait 14");
		Assert.Contains("Stage 3!", Infos());
		Assert.StartsWith("active=False", Play.Do("show Fence3/fence3"));
		Assert.StartsWith("active=True", Play.Do("show lamp2"));
		Assert.Equal(5, Man.heatlev);
		Assert.Equal("3.1", Play.Do("show mult"));
		Assert.Empty(Engine.Errors);
	}
}
