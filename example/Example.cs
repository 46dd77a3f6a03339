// Plays the engine's part: builds the scene in code and plays its frames.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Example {
	/// <summary>
	/// Clears the scene first, so each call, the tests' repeated loads included, starts at time 0
	/// with no earlier objects or timers.
	/// </summary>
	public static LevelHandler Load () {
		Scene.Clear ();
		// The player is the main camera, at the origin.
		GameObject player = new GameObject ("Player") { tag = "MainCamera" };
		player.AddComponent<Camera> ();
		player.AddComponent<Animation> ();
		player.AddComponent<PlayerHealth> ();
		// Made inactive before its components are added, so Attach runs no OnEnable until the
		// Image is wired into InvisibleMySelf.
		GameObject blood = new GameObject ("BloodImage");
		blood.SetActive (false);
		blood.AddComponent<InvisibleMySelf> ().blood = blood.AddComponent<Image> ();
		LevelHandler level = new GameObject ("LevelHandler").AddComponent<LevelHandler> ();
		level.player = player;
		level.bloodImage = blood;
		// From 12.72 m the first bite lands on a printed frame.
		for (int i = 0; i < 11; i++)
			new GameObject ("GenPoint") { tag = "GenPoint" }.transform.position = new Vector3 (12.72f * (float) Math.Cos (i), 0, 12.72f * (float) Math.Sin (i));
		// An inactive template: Scene.Step and tag searches skip it, so only active copies count
		// as enemies.
		GameObject zombie = new GameObject ("Zombie") { tag = "Enemy" };
		zombie.SetActive (false);
		zombie.AddComponent<NavMeshAgent> ();
		zombie.AddComponent<Animation> ();
		ZombieAIWithoutMecanimController ai = zombie.AddComponent<ZombieAIWithoutMecanimController> ();
		ai.walkAnimationName = "walk";
		ai.runAnimationName = "run";
		ai.attackAnimationName = "attack";
		ai.miniMumattackDistance = 1.5f;
		// Inactive while AnimalSpawner is added, so any OnEnable runs only at SetActive(true),
		// after animals is set.
		GameObject spawner = new GameObject ("AnimalSpawner");
		spawner.SetActive (false);
		spawner.AddComponent<AnimalSpawner> ().animals = new GameObject[] { zombie };
		spawner.SetActive (true);
		return level;
	}

	public static void Main () {
		LevelHandler level = Load ();
		PlayerHealth health = level.player.GetComponent<PlayerHealth> ();
		Image blood = level.bloodImage.GetComponent<Image> ();
		// 600 frames of 0.05 s play 30 s; every 20th frame closes a second, so frame / 20 prints 1
		// to 30.
		for (int frame = 1; frame <= 600; frame++) {
			Scene.Step (0.05f);
			if (frame % 20 == 0)
				Console.WriteLine ($"{frame / 20,2} s: {GameObject.FindGameObjectsWithTag ("Enemy").Length} enemies, health {health.health:0.0}, blood {blood.color.a:0.00}");
		}
	}
}
