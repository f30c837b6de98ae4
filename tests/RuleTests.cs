/*
 * Checks rules the weapon jobs depend on. These are the ammo counters under unlimited ammo, rocket
 * and grenade placement per screen aspect, mirrored controls and the lock order of the grenade
 * launcher. Static switches that the tests change are restored in finally blocks, so a failing
 * assertion cannot leave them set.
 */
using Xunit;
using static Game;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests
{
	[Fact]
	public void UnlimitedAmmoKeepsEachCounterAndNoCounterGoesBelowZero ()
	{
		Do ("load m16");
		m16_bullets m16 = Named ("m16_gui_bullets").GetComponent<m16_bullets> ();
		Do ("load p226");
		p226_bullets p226 = Named ("txt_bullets_num").GetComponent<p226_bullets> ();
		// The p226 and bazooka counters sit on the same txt_bullets_num object, while the M16
		// counter was taken before p226 was loaded.
		bazuka_bullets bazooka = (bazuka_bullets)Named ("txt_bullets_num").AddComponent (typeof (bazuka_bullets));
		m16_bullets.Bullets_M16 = p226_bullets.Bullets_P226 = bazuka_bullets.Bullets_BZ = 1;
		main_init._unlimitAmmo = true;
		try
		{
			m16.dec_bulets_m ();
			p226.dec_bulets_p226 ();
			bazooka.dec_bulets_bz ();
		}
		finally
		{
			main_init._unlimitAmmo = false;
		}
		// With _unlimitAmmo on, one decrement on each counter leaves all three at 1.
		Assert.Equal ((1, 1, 1), (m16_bullets.Bullets_M16, p226_bullets.Bullets_P226, bazuka_bullets.Bullets_BZ));
		for (int shot = 0; shot < 2; shot++)
		{
			m16.dec_bulets_m ();
			p226.dec_bulets_p226 ();
			bazooka.dec_bulets_bz ();
		}
		// Two decrements from 1 must stop each counter at 0, not -1.
		Assert.Equal ((0, 0, 0), (m16_bullets.Bullets_M16, p226_bullets.Bullets_P226, bazuka_bullets.Bullets_BZ));
	}

	[Theory]
	[InlineData (1.78f, -3f, 3f, -2.85f)]
	[InlineData (1.5f, -1.67f, 1.67f, -1.58f)]
	public void RocketAndGrenadeTakeTheirPlaceForTheScreen (float aspect, float rocketY, float grenadeX, float grenadeY)
	{
		// The aspect is set before loading so that spawns use it, and the finally block restores
		// 16 / 9.
		Do ("aspect " + aspect);
		try
		{
			Do ("load bazooka");
			Assert.Equal (rocketY, At ("bz_011_bulletB(Clone)").y, 3);
			Do ([.. Rocket, "wait 3.1"]);
			Assert.Equal (rocketY, At ("bz_011_bulletB(Clone)").y, 3);
			Do ("load m16", "tap m16_016_clip_empty");
			// Tuple equality compares exactly, without the three-decimal rounding used for the
			// rocket.
			Assert.Equal ((grenadeX, grenadeY), (At ("m16_016_grenade(Clone)").x, At ("m16_016_grenade(Clone)").y));
			Do ([.. Grenade, "wait 2.1"]);
			Assert.Equal ((grenadeX, grenadeY), (At ("m16_016_grenade(Clone)").x, At ("m16_016_grenade(Clone)").y));
		}
		finally
		{
			Do ("aspect " + 16f / 9f);
		}
	}

	[Fact]
	public void MirroredWeaponBlastsBackwardAndLoadsFromTheLeft ()
	{
		// Setting index 3 of checkKontrole_b mirrors the weapons. The blast then uses
		// eff_pucaj_back2, and the respawned grenade sits at x = -3.
		main_init.checkKontrole_b[3] = true;
		try
		{
			Do ("load bazooka");
			string shot = Do (Rocket);
			Assert.Contains ("eff_pucaj_back2: particles", shot);
			Assert.DoesNotContain ("eff_pucaj_back: particles", shot);
			Do ("load m16", "tap m16_016_clip_empty");
			Do ([.. Grenade, "wait 2.1"]);
			Assert.Equal (-3f, At ("m16_016_grenade(Clone)").x, 3);
		}
		finally
		{
			main_init.checkKontrole_b[3] = false;
		}
	}

	[Fact]
	public void GrenadeLauncherLocksEachStepOutOfOrder ()
	{
		Do ("load m16", "tap m16_016_clip_empty");
		// The reload part is locked until a grenade is loaded, the trigger is locked until the
		// reload is done, and pressing the reload part again gives Locked without reload_fwd.
		Assert.Contains ("m16_016_grenade_reload_part: sound Locked", Do ("tap m16_016_grenade_reload_part"));
		Do ("tap m16_016_grenade(Clone)", "wait 1");
		string early = Do ("tap m16_016_grenade_trigger");
		Assert.Contains ("m16_016_grenade_trigger: sound Locked", early);
		Assert.DoesNotContain ("Grenade_Launch", early);
		Do ("tap m16_016_grenade_reload_part");
		string forward = Do ("press m16_016_grenade_reload_part");
		Assert.Contains ("m16_016_grenade_reload_part: sound Locked", forward);
		Assert.DoesNotContain ("reload_fwd", forward);
	}
}
