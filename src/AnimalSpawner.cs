/*
 * Spawns animal prefabs at scene points tagged GenPoint. On enable it picks ten distinct point
 * indices and places two animals at the first two. After that it adds one animal every second at a
 * random chosen point, but only while fewer than six Enemy-tagged objects exist.
 */
using UnityEngine;

public class AnimalSpawner : MonoBehaviour {

	public GameObject lvlData;
	public GameObject[] animals;
	GameObject[] allPos;
	int[] pointIndices;
	void OnEnable () {
		allPos = GameObject.FindGameObjectsWithTag ("GenPoint");
		pointIndices = new int[10];
		AssignValuesInArray (10);
		CreateAnimals (10);

		InvokeRepeating ("GenAnimal", 1, 1f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void CreateAnimals (int currLevel) {
		Instantiate (animals [Random.Range (0, animals.Length)], allPos [pointIndices [0]].transform.position, Quaternion.identity);
		Instantiate (animals [Random.Range (0, animals.Length)], allPos [pointIndices [1]].transform.position, Quaternion.identity);
	}

	/// <summary>
	/// Draws values from 0 to 10 until count distinct ones are stored. Unfilled slots still hold 0,
	/// so a draw of 0 always counts as taken. That leaves 1 to 10, which makes allPos need at least
	/// eleven entries.
	/// </summary>
	void AssignValuesInArray (int count) {
		for (int i = 0; i < count;) {
			int val = Random.Range (0, 11);
			bool isTaken = false;
			for (int k = 0; k < count; k++) {
				if (pointIndices [k] == val) {
					isTaken = true;
					break;
				}
			}
			if (!isTaken) {
				pointIndices [i] = val;
				i++;
			}
		}
	}

	void GenAnimal () {
		// The cap counts every Enemy-tagged object in the scene, not only ones spawned here.
		GameObject[] enemies = GameObject.FindGameObjectsWithTag ("Enemy");
		if(enemies.Length < 6){
			Instantiate (animals [Random.Range (0, animals.Length)], allPos [pointIndices [Random.Range (0, pointIndices.Length)]].transform.position, Quaternion.identity);
		}
	}
}
