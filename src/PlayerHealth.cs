/*
 * Keeps the player's health, starting at 1; DecreasePlayerHealth subtracts with no lower bound, so
 * it can go below 0.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour {
	public float health = 1f;

	public void DecreasePlayerHealth (float amount) {
		health -= amount;
	}
}
