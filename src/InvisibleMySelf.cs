/*
 * Fades the blood image from fully opaque toward transparent each time the object is enabled. It
 * lowers alpha by 0.1 every 0.05 seconds, about half a second in total. On enable it also caches
 * the player and HUD panel from the LevelHandler object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class InvisibleMySelf : MonoBehaviour {
	public Image blood;
	bool isboss;
	private GameObject lvlHandler;
	private GameObject myPlayer;
	private GameObject HudPanel;

	// Use this for initialization
	void Start () {
	
	}

	void OnEnable()
	{
		lvlHandler = GameObject.Find ("LevelHandler");
		// Needs a scene object named LevelHandler that carries a LevelHandler component.
		myPlayer = lvlHandler.GetComponent<LevelHandler> ().player;
		HudPanel = lvlHandler.GetComponent<LevelHandler> ().HudPanel;
		StartCoroutine (Fade ());
	}
	// Update is called once per frame
	void Update () {
	
	}

	public void DisableMee () {
		this.gameObject.SetActive(false);
	}

	IEnumerator Fade () {
		for (float ft = 1f; ft >= 0; ft -= 0.1f) {
			Color c = blood.color;
			c.a = ft;
			blood.color = c;
			yield return new WaitForSeconds(.05f);
		}
	}
}
