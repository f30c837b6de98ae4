/*
 * Drives the game the way a player would and checks the results. Each test sends command strings
 * such as "load", "tap", "press", "release", "move", "tilt", "key" and "wait" through Do. It then
 * checks either the text that Do returns or the state read back through Named, At, Bullets and
 * static fields. Order is checked by comparing IndexOf positions in that text. Some tests write
 * shared static state first, such as thegame.menuInt, m16_trigger.P and m16_bullets.Bullets_M16,
 * and Engine.quit is cleared after use.
 */
using UnityEngine;
using Xunit;
using static Game;

/// <summary>One test a job, as a player would do it.</summary>
public class JobTests
{
	[Fact]
	public void EachSceneLoadsAndRunsWithNoError ()
	{
		// Each entry of Scenes.all is a pair of which only the name is used. The two seconds of
		// waiting give each scene time to run before its text is searched for "error".
		foreach ((string name, _) in Scenes.all)
		{
			string run = Do ("load " + name, "wait 2");
			Assert.Contains ("scene " + name, run);
			Assert.DoesNotContain ("error", run);
		}
	}

	[Fact]
	public void SelectPlaysThenSetsMenuStateTwoAndWhiteBackground ()
	{
		// menuInt is shared game state, so it is set to 0 here; the checks below need it to stay 0
		// until the menu change lands.
		thegame.menuInt = 0;
		Assert.Contains ("startObj: animator play", Do ("load start", "tap select"));
		// The value must still be 0 after 0.9 seconds and must be 2 after 0.1 more, so the change
		// comes within that window.
		Do ("wait 0.9");
		Assert.Equal (0, thegame.menuInt);
		Do ("wait 0.1");
		Assert.Equal (2, thegame.menuInt);
		Assert.Equal (Color.white, Named ("Pozadina").GetComponent<SpriteRenderer> ().color);
	}

	[Fact]
	public void MoreRateAndShareCallTheActivity ()
	{
		Do ("load start");
		// Each button must write both a log line and a currentActivity call carrying its own name.
		foreach (string button in new[] { "more", "rate", "share" })
		{
			string tap = Do ("tap " + button);
			Assert.Contains ("log " + button, tap);
			Assert.Contains ("currentActivity call " + button, tap);
		}
	}

	[Fact]
	public void GunSceneButtonsLoadScenesAndEscapeQuits ()
	{
		Assert.Contains ("scene m16", Do ("load gun", "tap scPlus"));
		Assert.Contains ("scene start", Do ("load gun", "tap scMinus"));
		Assert.Contains ("scene shooting", Do ("load gun", "tap scShoot"));
		Do ("load gun", "key Escape");
		Assert.True (Engine.quit);
		// Engine.quit is shared, so it is cleared here so that later tests do not start with it
		// set.
		Engine.quit = false;
	}

	[Fact]
	public void MenuTapsPlayStatesUpToNine ()
	{
		Do ("load gun");
		// Taps one to nine must step the menuHolder animator through states 1 to 9.
		for (int state = 1; state <= 9; state++)
			Assert.Contains ("menuHolder: animator " + state, Do ("tap menu"));
		// A tenth tap still reports 9, so the state stops at 9.
		Assert.Contains ("menuHolder: animator 9", Do ("tap menu"));
	}

	[Fact]
	public void GunTapFlashesInTurnThenSmokesAndShakes ()
	{
		Do ("load gun");
		string shot = Do ("tap gun", "wait 0.3");
		int flash2 = shot.IndexOf ("flash2: SpriteRenderer on");
		int gun = shot.IndexOf ("gun: SpriteRenderer on");
		int flash1 = shot.IndexOf ("flash1: SpriteRenderer on");
		// IndexOf gives -1 when text is missing. Requiring 0 <= flash2 together with the chain
		// means flash2, gun and flash1 must all turn on in that order, before the smoke starts.
		Assert.True (0 <= flash2 && flash2 < gun && gun < flash1 && flash1 < shot.IndexOf ("animeSmoke: animator smokestart"));
		Assert.True (shot.IndexOf ("gun: animator gunshake") < shot.IndexOf ("gun: animator iddlegun"));
		// The comparison above would also pass with gunshake missing, since IndexOf gives -1; this
		// check requires it.
		Assert.Contains ("gun: animator gunshake", shot);
	}

	[Fact]
	public void FloatingObjectFollowsTheSine ()
	{
		Do ("load gun", "wait 1");
		// After 1 second, y is expected at 10 * sin(1 / 5), which is about 1.987, checked to three
		// decimals.
		Assert.Equal (10f * Mathf.Sin (1f / 5f), At ("floating").y, 3);
	}

	[Fact]
	public void ShootPlaysFlashesLiftsTheHandAndLeavesOneHole ()
	{
		Do ("load shooting");
		float hand = At ("hand").y;
		string shot = Do ("press shoot");
		Assert.Contains ("shot: sound", shot);
		Assert.Contains ("fireSprite: SpriteRenderer on", shot);
		// While shoot is held, the hand sits 0.1 above where it started; after release and 0.5
		// seconds it is back.
		Assert.Equal (hand + 0.1f, At ("hand").y, 3);
		shot += Do ("release", "wait 0.5");
		Assert.Equal (hand, At ("hand").y, 3);
		// Splitting on the marker yields one piece more than the number of matches, so 2 means
		// exactly one hole was created over the press and release.
		Assert.Equal (2, shot.Split ("hole(Clone): created").Length);
		Assert.Equal (Named ("meta").transform, Named ("hole(Clone)").transform.parent);
	}

	[Fact]
	public void ZoomButtonsRunTheZoomWhileHeld ()
	{
		Do ("load shooting", "press zoomP");
		Animator zoom = Named ("zoom").GetComponent<Animator> ();
		// The zoom animator speed is 1 while zoomP is held, -1 while zoomM is held and 0 after
		// each release.
		Assert.Equal (1f, zoom.speed);
		Do ("release");
		Assert.Equal (0f, zoom.speed);
		Do ("press zoomM");
		Assert.Equal (-1f, zoom.speed);
		Do ("release");
		Assert.Equal (0f, zoom.speed);
	}

	[Fact]
	public void TiltMovesTheTargetOnlyWithTiltControlOn ()
	{
		Do ("load shooting", "tap inputAcc");
		// The inputAcc button shows gray while tilt control is on and white once it is switched
		// off.
		Assert.Equal (Color.gray, Named ("inputAcc").GetComponent<SpriteRenderer> ().color);
		Vector3 before = At ("shootingRange");
		Do ("tilt 0.5 -0.25");
		// A tilt of (0.5, -0.25) must shift the range by -0.01 on x and -0.005 on y, that is -0.02
		// times the first value and 0.02 times the second.
		Assert.Equal (before.x - 0.01f, At ("shootingRange").x, 4);
		Assert.Equal (before.y - 0.005f, At ("shootingRange").y, 4);
		Do ("tap inputAcc");
		Assert.Equal (Color.white, Named ("inputAcc").GetComponent<SpriteRenderer> ().color);
		before = At ("shootingRange");
		Do ("tilt 0.5 -0.25");
		Assert.Equal (before, At ("shootingRange"));
		// Tilt is set back to zero so that later tests do not inherit it.
		Do ("tilt 0 0");
	}

	[Fact]
	public void JoystickDragMovesTheTargetUntilReleased ()
	{
		Do ("load shooting", "press joystick", "wait 0.1");
		Assert.Equal (new Vector3 (0f, 0f, 0f), At ("shootingRange"));
		// A move of (30, 40) must give (-0.012, 0.016), that is -0.0004 times x and 0.0004 times
		// y.
		Do ("move 30 40");
		Assert.Equal (-0.012f, At ("shootingRange").x, 4);
		Assert.Equal (0.016f, At ("shootingRange").y, 4);
		Vector3 moved = At ("shootingRange");
		Do ("release", "wait 0.1");
		Assert.Equal (moved, At ("shootingRange"));
	}

	[Fact]
	public void BackLeavesTheRange ()
	{
		Do ("load shooting");
		// Loading the range sets loaded; back clears it and sets menuInt to 3.
		Assert.True (thegame.loaded);
		Do ("tap back");
		Assert.False (thegame.loaded);
		Assert.Equal (3, thegame.menuInt);
	}

	[Fact]
	public void BazookaLoadsFiresExplodesAndRespawnsAndAsksForAnAdvertAtTheFourthShot ()
	{
		Do ("load bazooka", "tap bz_011_bulletB(Clone)");
		Assert.Contains ("bz_011_bulletB(Clone): sound BzLoad", Do ("wait 1.2"));
		// From the press onward, the release shows 0/1, and a second trigger tap within 0.2
		// seconds fires nothing. Counting only the waits, the explosion sound comes after 0.8 and
		// by 0.84 seconds.
		string shot = Do ("press bz_011_trigger");
		Assert.Contains ("bz_011_trigger: sound GunShot", shot);
		Assert.Contains ("eff_pucaj_back: particles", shot);
		Assert.Contains ("txt_bullets_num: text 0/1", Do ("release"));
		Assert.DoesNotContain ("GunShot", Do ("wait 0.2", "tap bz_011_trigger"));
		Assert.DoesNotContain ("sound Explosion", Do ("wait 0.6"));
		Assert.Contains ("bz_011_trigger: sound Explosion", Do ("wait 0.04"));
		string after = Do ("wait 2.2");
		// Within the next 2.2 seconds, the spent rocket is destroyed before its replacement is
		// created.
		Assert.True (after.IndexOf ("bz_011_bulletB(Clone): destroyed") < after.IndexOf ("bz_011_bulletB(Clone): created"));
		// Shots two to four each use the Rocket sequence; only the fourth, counting the first shot
		// above, must log the ZoviReklamu call.
		for (int shots = 2; shots <= 4; shots++)
			Assert.Equal (shots == 4, Do ([.. Rocket, "wait 3.1"]).Contains ("currentActivity call ZoviReklamu"));
	}

	[Fact]
	public void M16ClipShowsItsRoundsAndAsksForAnAdvertAfter120 ()
	{
		Do ("load m16");
		// Each clip tap flips the text. Once the handle is pulled, the readings are 1/30 and
		// 31/30, one round more than before.
		Assert.Contains ("text 30/30", Do ("tap m16_016_clip_empty"));
		Assert.Contains ("text 0/30", Do ("tap m16_016_clip_empty"));
		Do ("tap m16_016_clip_empty", "tap m16_016_charging_handle");
		Assert.Contains ("text 1/30", Do ("tap m16_016_clip_empty"));
		Assert.Contains ("text 31/30", Do ("tap m16_016_clip_empty"));
		// With P at 119, one fired round brings it to the point where the next clip tap calls
		// ZoviReklamu and P returns to 0.
		m16_trigger.P = 119;
		Do ("tap m16_016_charging_handle", "tap m16_016_trigger");
		Assert.Contains ("currentActivity call ZoviReklamu", Do ("tap m16_016_clip_empty"));
		Assert.Equal (0, m16_trigger.P);
	}

	[Fact]
	public void M16FiresOneRoundOnlyWithTheHandlePulledAndRoundsLeft ()
	{
		// The handle is pulled before the clip goes in, so the trigger fires nothing; pulling it
		// again with the clip in lets one round go.
		Do ("load m16", "tap m16_016_charging_handle", "tap m16_016_clip_empty", "tap m16_016_trigger");
		Assert.Equal ("30/30", Bullets);
		Do ("tap m16_016_charging_handle", "tap m16_016_trigger");
		Assert.Equal ("29/30", Bullets);
		// With the count forced to 0, the trigger fires nothing, and P stays at 1 from the single
		// round fired.
		m16_bullets.Bullets_M16 = 0;
		Do ("tap m16_016_trigger");
		Assert.Equal ("0/30", Bullets);
		Assert.Equal (1, m16_trigger.P);
	}

	[Fact]
	public void GrenadeLauncherFiresEjectsAndRespawnsAndAsksForAnAdvertAtTheFourth ()
	{
		Do ("load m16", "tap m16_016_clip_empty");
		for (int shot = 1; shot <= 4; shot++)
		{
			string fired = Do (Grenade);
			Assert.Contains ("sound Gun_Reload_Back", fired);
			Assert.Contains ("sound Grenade_Launch", fired);
			Assert.DoesNotContain ("m16_016_grenade_trigger: sound Locked", fired);
			Assert.Contains ("sound Gun_Reload_Fwd", fired);
			// Every pass must play both reload sounds and the launch with no Locked sound, and
			// only the fourth pass calls ZoviReklamu.
			Assert.Equal (shot == 4, fired.Contains ("currentActivity call ZoviReklamu"));
			string after = Do ("wait 2.1");
			int outAt = after.IndexOf ("m16_016_grenade(Clone): animation m16_grenade_shell_out");
			// outAt >= 0 requires the shell-out animation, and it must come before the spent
			// grenade is destroyed.
			Assert.True (0 <= outAt && outAt < after.IndexOf ("m16_016_grenade(Clone): destroyed"));
			Assert.True (after.IndexOf ("destroyed") < after.IndexOf ("m16_016_grenade(Clone): created"));
			Assert.Contains ("sound Grenade_Fall", after);
		}
	}

	[Fact]
	public void CountersShowTheirRoundsAndClearTheirReloadFlags ()
	{
		Do ("load p226");
		p226_bullets p226 = Named ("txt_bullets_num").GetComponent<p226_bullets> ();
		// The 0.02 second wait lets the text update before it is read; 12 is the capacity shown
		// after the count.
		p226.set_bulets_p226 (5);
		Do ("wait 0.02");
		Assert.Equal ("5/12", Bullets);
		p226_reload_script.p226_OnceReloaded = true;
		p226.set_bulets_p226 (9);
		// Setting 9 clears p226_OnceReloaded at once, while setting 0 clears it only after a short
		// wait.
		Assert.False (p226_reload_script.p226_OnceReloaded);
		p226_reload_script.p226_OnceReloaded = true;
		p226.set_bulets_p226 (0);
		Do ("wait 0.02");
		Assert.False (p226_reload_script.p226_OnceReloaded);

		Do ("load bazooka");
		// The bazooka counter is added here and given a moment to start before its count is set;
		// its text shows the number alone.
		bazuka_bullets bazooka = (bazuka_bullets)Named ("txt_bullets_num").AddComponent (typeof (bazuka_bullets));
		Do ("wait 0.02");
		bazooka.set_bulets_bz (3);
		Do ("wait 0.02");
		Assert.Equal ("3", Bullets);

		Do ("load m16");
		m16_reload_script.m16_OnceReloaded = true;
		Named ("m16_gui_bullets").GetComponent<m16_bullets> ().set_bulets_m (30);
		// Setting the M16 count to 30 clears m16_OnceReloaded straight away.
		Assert.False (m16_reload_script.m16_OnceReloaded);
	}

	[Fact]
	public void ClipTapTurnsTheWeaponAndBack ()
	{
		// 0.16 seconds after the clip tap the weapon is turned; after 2 more seconds its z angle
		// is back to 0 within two decimals.
		Do ("load m16", "tap m16_016_clip_empty", "wait 0.16");
		Assert.True (Named ("MasterParent").transform.localEulerAngles.z < -0.5f);
		Do ("wait 2");
		Assert.Equal (0f, Named ("MasterParent").transform.localEulerAngles.z, 2);
	}
}
