/*
 * Drives the example scene through Scene.Step and checks enemy spawning, one zombie's chase and
 * bite, and the blood image's fade, reading state through tags and components. Each test begins
 * with Example.Load, which clears the static scene, so objects don't carry over between tests.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests {
	/// <summary>
	/// Plays at most frames steps of 0.05 s; until is checked before each step, so a condition that
	/// is already true plays nothing.
	/// </summary>
	static void Play (int frames, Func<bool> until = null) {
		for (int i = 0; i < frames && until?.Invoke () != true; i++)
			Scene.Step (0.05f);
	}

	static GameObject[] Tagged (string tag) => GameObject.FindGameObjectsWithTag (tag);

	[Fact]
	public void SpawnsTwoAtShuffledPointsThenOneASecondUpToSix () {
		for (int load = 0; load < 30; load++) {
			Example.Load ();
			Vector3[] at = Tagged ("Enemy").Select (e => e.transform.position).ToArray ();
			Assert.Equal (2, at.Distinct ().Count ());
			Assert.Subset (Tagged ("GenPoint").Skip (1).Select (g => g.transform.position).ToHashSet (), at.ToHashSet ());
		}
		Play (30);
		Assert.Equal (3, Tagged ("Enemy").Length);
		Play (170);
		Assert.Equal (6, Tagged ("Enemy").Length);
	}

	[Fact]
	public void ZombieWaitsWalksRunsThenBitesThePlayer () {
		LevelHandler level = Example.Load ();
		// The second enemy is retagged so that only the first can be the attacker; its position
		// must stay unchanged.
		GameObject zombie = Tagged ("Enemy") [0], untagged = Tagged ("Enemy") [1];
		untagged.tag = "Untagged";
		Vector3 start = zombie.transform.position, untaggedStart = untagged.transform.position;
		var agent = zombie.GetComponent<NavMeshAgent> ();
		var animation = zombie.GetComponent<Animation> ();
		// 19 frames is 0.95 s, and the zombie hasn't moved; 5 more (1.2 s) and it walks at speed
		// 1.
		Play (19);
		Assert.Equal (start, zombie.transform.position);
		Play (5);
		Assert.True (agent.speed == 1 && animation.IsPlaying ("walk"));
		Play (400, () => agent.remainingDistance <= 8);
		Assert.True (agent.speed == 3 && animation.IsPlaying ("run"));
		Play (400, () => agent.speed == 0);
		Assert.True (agent.remainingDistance <= 1.5f && animation.IsPlaying ("attack"));
		Assert.True (level.player.GetComponent<Animation> ().IsPlaying ("anim_Plaer"));
		Play (18);
		Assert.False (level.bloodImage.activeSelf);
		Play (3);
		// 0.1 for the zombie's first second in range; the untagged one neither moves nor bites.
		Assert.Equal (0.9f, level.player.GetComponent<PlayerHealth> ().health, 3);
		Assert.True (level.bloodImage.activeSelf);
		Assert.Equal (untaggedStart, untagged.transform.position);
	}

	[Fact]
	public void BloodShowsAndFadesOnEachActivation () {
		GameObject blood = Example.Load ().bloodImage;
		var image = blood.GetComponent<Image> ();
		blood.SetActive (true);
		Assert.Equal (1f, image.color.a);
		Play (12);
		Assert.Equal (0.1f, image.color.a, 3);
		blood.GetComponent<InvisibleMySelf> ().DisableMee ();
		Assert.False (blood.activeSelf);
		blood.SetActive (true);
		Assert.Equal (1f, image.color.a);
	}
}
