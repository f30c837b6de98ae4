using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share statics, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Plays the game through the player's commands.</summary>
static class Game
{
	public static readonly string[] Rocket = { "tap bz_011_bulletB(Clone)", "wait 1.2", "tap bz_011_trigger" };
	public static readonly string[] Grenade = { "tap m16_016_grenade(Clone)", "wait 1", "tap m16_016_grenade_reload_part", "tap m16_016_grenade_trigger", "tap m16_016_grenade_reload_part" };

	/// <summary>The log lines that the commands caused.</summary>
	public static string Do (params string[] commands) => string.Concat (commands.Select (Player.Do));

	public static GameObject Named (string name) => Engine.Named (name);

	public static Vector3 At (string name) => Named (name).transform.position;

	public static string Bullets => Named ("txt_bullets_num").GetComponent<Text> ().text;
}
