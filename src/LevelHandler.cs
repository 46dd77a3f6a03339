/*
 * Holds scene references; Example.Load sets player and bloodImage, which Main and the tests read.
 */
using UnityEngine;

public class LevelHandler : MonoBehaviour {
	public GameObject player;
	public GameObject HudPanel;
	public GameObject bloodImage;
}
