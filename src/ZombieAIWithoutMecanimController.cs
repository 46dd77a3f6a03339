/*
 * Drives a NavMeshAgent toward the main camera and switches its animations by remaining distance.
 * Start aims the agent and refreshes its destination every second. Update does nothing until
 * GameStarter runs one second later. Within attack range it stops, plays the attack animation and
 * periodically damages the player. Up to 8 units away it runs, and beyond that it walks. All of
 * this happens only while the object is tagged Enemy.
 */
using UnityEngine.UI;
using UnityEngine;

public class ZombieAIWithoutMecanimController : MonoBehaviour {

	NavMeshAgent agent;
	bool isGameStart;
	public float startingAnimationSpeed=1.0f;
	public string walkAnimationName;
	public string runAnimationName;
	public string attackAnimationName;
	public float agentSpeed=1.0f;
	public float agentRunSpeed=3.0f;
	public float miniMumattackDistance;

	private GameObject lvlHandler;
	private GameObject myPlayer;
	private GameObject redBloodImage;
	private PlayerHealth playerHealthObj;
	/// <summary>
	/// Countdown in seconds between damage ticks; reset to 1 after each tick.
	/// </summary>
	float healthDecreaseRatioTime;

	void Start () {
		healthDecreaseRatioTime = 1.0f;
	
		agent = GetComponent<NavMeshAgent>();
		isGameStart = false;
		Invoke ("GameStarter", 1.0f);
		agent.transform.LookAt(Camera.main.transform.position);
		agent.destination = Camera.main.transform.position;
		InvokeRepeating ("FollowMainCamera", 1, 1.0f);

		Animation anim = GetComponent<Animation>();
		anim[walkAnimationName].speed = startingAnimationSpeed;


		lvlHandler = GameObject.Find ("LevelHandler");
		myPlayer = lvlHandler.GetComponent<LevelHandler> ().player;
		redBloodImage = lvlHandler.GetComponent<LevelHandler> ().bloodImage;
		// The player must carry a PlayerHealth component, or damage calls fail later.
		playerHealthObj = myPlayer.GetComponent<PlayerHealth> ();
	}


	void Update () {
		if(isGameStart){
			
			if(agent.remainingDistance <= miniMumattackDistance && this.gameObject.tag == "Enemy"){

				GetComponent<Animation>().CrossFade(attackAnimationName);
				agent.Stop(true);
				agent.speed = 0;
				// At 60 fps this reaches zero after about 60 frames, so the player loses 0.1
				// health roughly once per second while in range.
				healthDecreaseRatioTime -= Time.deltaTime;
				if (healthDecreaseRatioTime <= 0) {
					playerHealthObj.DecreasePlayerHealth (0.1f);
					healthDecreaseRatioTime = 1.0f;

					redBloodImage.SetActive (true);
				}
				int randNumber=Random.Range(2, 5);
				if(randNumber == 3)
				{
					GameObject.Find("Player").GetComponent<Animation>().Play("anim_Plaer");
				}
				else{
					GameObject.Find("Player").GetComponent<Animation>().Play("anim_Plaer");
				}

				}
			else if(agent.remainingDistance > miniMumattackDistance && agent.remainingDistance<=8 && this.gameObject.tag == "Enemy"){
				// Resume undoes the Stop from the attack branch, and the speed is set again
				// because attacking zeroed it.
				agent.Resume();
				agent.speed = agentRunSpeed;
				GetComponent<Animation>().CrossFade(runAnimationName);
			}
			else if (agent.remainingDistance>8 && this.gameObject.tag == "Enemy")
			{
				agent.Resume();
				agent.speed = agentSpeed;
				GetComponent<Animation>().CrossFade(walkAnimationName);
			}
		}
	}

	void GameStarter(){
		isGameStart = true;

	}
	void FollowMainCamera(){
		agent.destination = Camera.main.transform.position;
	}

}
