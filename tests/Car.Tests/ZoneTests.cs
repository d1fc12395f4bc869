/*
 * Zone, power and score checks in the main scene. Triggers such as Dangerous, Secret and mbase
 * score close calls, raise heat and fill skyline counters. RunWith gives a save one bought power
 * level before a run starts. CrashAndWaitForResults ends a run and waits long enough for the
 * results to be saved and shown.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.Vehicles.Car;
using Xunit;

public class ZoneTests
{
	static managerSc Man() => Object.FindObjectOfType<managerSc>();

	// A save with one power-up level bought, loaded by the menu's next start; then a run.
	static void RunWith(string levelKey)
	{
		Play.Scene();
		PlayerPrefs.SetInt(levelKey, 1);
		Play.Do("call menu handleb home");
		Play.Do("wait 1");
		Play.Do("call menu handleb retry2");
		Play.Do("wait 3");
	}

	static void CrashAndWaitForResults()
	{
		Play.Do("hit Car Dangerous");
		// The 25 s wait lets the results count up before callers read coins and prefs.
		Play.Do("wait 25");
	}

	[Fact]
	public void CloseCallShortcutAndBaseAreCountedAndRaiseHeat()
	{
		Play.Scene();
		Play.Do("call menu handleb retry2");
		Play.Do("wait 3");
		Play.Do("exit trigger Dangerous");
		// A close call is worth 35 points, shown by the pop-up.
		Assert.Equal("Close Call! +35", Play.Do("show Text(Clone)"));
		Play.Do("wait 2");
		Play.Do("exit trigger Secret");
		// The shown score counts up to the total.
		Play.Do("wait 4");
		Assert.Equal("70", Play.Do("show score"));

		Play.Do("enter trigger mbase");
		// Entering the base sets heat to 6 and inMBase; leaving clears inMBase.
		Assert.Equal(6, Man().heatlev);
		Assert.True(Man().inMBase);
		Play.Do("exit trigger mbase");
		Assert.False(Man().inMBase);

		CrashAndWaitForResults();
		// After the crash, skyline 04 and 05 each hold 1 for this run's zone counts.
		Assert.Equal("1", Play.Do("prefs skyline 04"));
		Assert.Equal("1", Play.Do("prefs skyline 05"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void BaseTurretFiresOnlyInTheBaseTurretPowerShootsTheNearestPoliceCarMissilesExplode()
	{
		RunWith("turret_lev");
		Play.Do("wait 3");
		// There are no bullet2 objects before the base, so the turret fires only inside it.
		Assert.Empty(GameObject.FindGameObjectsWithTag("bullet2"));
		Play.Do("enter trigger mbase");
		Play.Do("wait 2");
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("bullet2"));

		// A missile that touches the car: its trigger lets the contact through, the contact explodes it.
		GameObject missile = GameObject.Find("bullet(Clone)");
		Play.Do("enter bullet(Clone) Player Car");
		Play.Do("hit bullet(Clone) Player Car");
		// The contact deactivates the missile and spawns an explosion.
		Assert.False(missile.activeSelf);
		Assert.NotNull(GameObject.Find("CFX2_WWExplosion NoTrail(Clone)"));
		Play.Do("exit trigger mbase");

		// Powerup, then power22's doPow, starts the turret power; within 6 s it has fired at least
		// once.
		Play.Do("press Powerup");
		Play.Do("release Powerup");
		Play.Do("call powerPan1/power22 doPow");
		Play.Do("wait 6");
		Assert.True(Man().turrshots > 0);
		Transform turret = GameObject.Find("Cube_turret").transform;
		// The target is the nearest Dangerous object by distance, aimed at one unit above it.
		Transform nearest = GameObject.FindGameObjectsWithTag("Dangerous").Select(g => g.transform)
			.OrderBy(t => Vector3.Distance(t.position, turret.position)).First();
		// Aimed within 5 degrees: unit vectors 0.087 apart.
		Assert.True(Vector3.Distance(turret.forward.normalized, (nearest.position + Vector3.up - turret.position).normalized) < 0.087f);

		int shots = Man().turrshots;
		CrashAndWaitForResults();
		// skyline 23 stores the run's turret shot count.
		Assert.Equal(shots.ToString(), Play.Do("prefs skyline 23"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PopUpPointsAreMultipliedAndTheComboResetsWithoutHits()
	{
		Play.Scene();
		Play.Do("call menu handleb retry2");
		Play.Do("wait 3");
		Play.Do("exit trigger Dangerous");
		// The first close call lifts the multiplier from 1.0 to 1.5, shown as DECENT.
		Assert.Equal("1.5", Play.Do("show mult"));
		Assert.Equal("DECENT", Play.Do("show mult/x"));
		Play.Do("wait 1");
		// 35 × 1.5.
		Play.Do("exit trigger Dangerous");
		Play.Do("wait 1");
		// Three seconds with no hits drop the combo back to 1.0, shown as AVERAGE.
		Play.Do("wait 2");
		Assert.Equal("1.0", Play.Do("show mult"));
		Assert.Equal("AVERAGE", Play.Do("show mult/x"));
		// The shown score counts up to the total.
		Play.Do("wait 3");
		// 35 + 35 × 1.5 = 87.5, shown as 87.
		Assert.Equal("87", Play.Do("show score"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void APowerSetsItsEffectItsMeterDrainsAndRecharges()
	{
		RunWith("ghost_lev");
		Play.Do("press Powerup");
		Play.Do("release Powerup");
		Play.Do("call powerPan1/power33 doPow");
		// Using ghost sets skyline sub1 33 to 1.
		Assert.Equal("1", Play.Do("prefs skyline sub1 33"));
		Assert.True(Man().isGhost);
		// A ghost scores no close call.
		Play.Do("exit trigger Dangerous");
		Play.Do("wait 1");
		// The score label stays empty, so no points were added.
		Assert.Equal("", Play.Do("show score"));

		Transform button = GameObject.Find("powerPan1/power33").transform;
		// Child 2 is the drain bar and child 3 the charge bar, as the asserts below read them.
		Image drain = button.GetChild(2).GetComponent<Image>(), charge = button.GetChild(3).GetComponent<Image>();
		Assert.InRange(drain.fillAmount, 0.5f, 0.99f);
		// The ghost ends within 13 s, leaving the drain at 0 and the button locked; it becomes
		// usable again within 600 s.
		Play.Do("wait 13");
		Assert.False(Man().isGhost);
		Assert.Equal(0f, drain.fillAmount);
		Assert.False(button.GetComponent<Button>().interactable);
		Play.Do("wait 100");
		Assert.InRange(charge.fillAmount, 0.1f, 0.99f);
		Play.Do("wait 500");
		Assert.True(button.GetComponent<Button>().interactable);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void MoneyTouchedIsRemovedTheCoinLabelShowsCoinsAndTheResultsCountUpToTheRunsTotal()
	{
		Play.Scene();
		Assert.Equal("0", Play.Do("show coins"));
		Play.Do("call menu handleb retry2");
		Play.Do("wait 3");
		Play.Do("enter Car Untagged money1");
		// Touching money1 removes it from the scene.
		Assert.Null(GameObject.Find("money1"));
		Play.Do("exit trigger Dangerous");
		CrashAndWaitForResults();
		Assert.NotEqual("0", Play.Do("show coins"));
		// After the results, the coin label matches the run total.
		Assert.Equal(Play.Do("show coins"), Play.Do("show o_total/p"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void CameraFollowsTheCarAndACloseCallSlowsTimeBriefly()
	{
		Play.Scene();
		Play.Do("call menu handleb retry2");
		Play.Do("wait 3");
		Play.Do("press TurnLeft");
		Play.Do("wait 1");
		Play.Do("release TurnLeft");
		Transform cam = GameObject.Find("Main Camera").transform, car = GameObject.Find("Car").transform;
		// Main Camera sits exactly 75 units above the car.
		Assert.Equal(car.position + new Vector3(0f, 75f, 0f), cam.position);
		// The rear view and the follow camera keep their offsets; dodo glides to mcc.
		Assert.Equal(car.position, GameObject.Find("RearView").transform.position);
		Transform follow = GameObject.Find("FollowCam").transform;
		Play.Do("call FollowCam changeCam2");
		// changeCam2 puts FollowCam at (0, 50, -25) from the car.
		Assert.Equal(car.position + new Vector3(0f, 50f, -25f), follow.position);
		Play.Do("call FollowCam dodo");
		Play.Do("wait 0.5");
		Assert.True(Vector3.Distance(follow.position, GameObject.Find("mcc").transform.position) < 1f);

		// The HUD's time scale (timescalesc).
		Play.Do("exit trigger Dangerous");
		// A close call drops the time scale to 0.2, and it is back to 1 within a second.
		Assert.Equal("0.2", Play.Do("show timescale"));
		Play.Do("wait 1");
		Assert.Equal("1", Play.Do("show timescale"));
		Assert.Empty(Engine.Errors);
	}
}
