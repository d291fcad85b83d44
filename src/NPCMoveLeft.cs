/*
 * Moves a pooled enemy down until a Check1 trigger arms a side step. At or below y 6 it then
 * drifts sideways toward the other side for about a second, and afterwards falls at moveSpeed2.
 * Kills award score and spawn Fx, and unpooled ones also send Addcount to target. Touching layer 9
 * removes it.
 */
using UnityEngine;
using System.Collections;

public class NPCMoveLeft : MonoBehaviour {
	public string npcName;
	public float go;
	public int hp = 2;
	public float moveSpeed = 2f;
	public float moveSpeed2 = 2f;
	public int score = 10;
	public GameObject target;
	public string Fx;
	public Transform FxPos;

	//init
	private int baseHp;
	private bool moveTrigger = false;
	/// <summary>
	/// Lets Check1 arm the side step only once per enable; OnEnable clears it.
	/// </summary>
	private bool moveCheck = false;
	/// <summary>
	/// Set when the side step ends, switching the descent speed to moveSpeed2.
	/// </summary>
	private bool movechk2 = false;
	
	void OnEnable() {
		moveTrigger = false;
		moveCheck = false;
		movechk2 = false;
		
		Vector3 myPosition = transform.position;
		baseHp = hp;
		gameObject.SetActive (true);
		
		// An enemy spawned exactly at x 0 counts as the right side and steps left.
		if (myPosition.x >= 0) {
			go = -1f;
		} else{
			go = 1f;
		}
	}

	void Update () {
		if (moveTrigger) {
			if(transform.position.y <= 6f) {
				// Each frame in this state starts another SideStep, and each one moves a single
				// frame's step sideways; the first to finish its one-second wait clears
				// moveTrigger, which stops new ones.
				StartCoroutine("SideStep");
			} else {
				if(movechk2) {
					transform.Translate (0f, -1f * moveSpeed2 * Time.deltaTime, 0f);
				} else {
					transform.Translate (0f, -1f * moveSpeed * Time.deltaTime, 0f);
				}
			}
		} else {
			if(movechk2) {
				transform.Translate (0f, -1f * moveSpeed2 * Time.deltaTime, 0f);
			} else {
				transform.Translate (0f, -1f * moveSpeed * Time.deltaTime, 0f);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "Bullet") {
			Singleton<ResourcePool>.Instance
				.SetToFreeList(other.GetComponent<BulletPlayer>().resourceName, 
				               other.gameObject);
			baseHp--;
			if(baseHp <= 0) {
				moveCheck = false;
				Singleton<ScoreManager>.Instance.AddScore(score);
				Singleton<ResourcePool>.Instance.GetFromFreeList (Fx, FxPos);
				if (npcName != "null") {
					Singleton<ResourcePool>.Instance.SetToFreeList (npcName, gameObject);
				}else{
					target.SendMessage("Addcount");
					gameObject.SetActive (false);
				}
			}
		} 

		if (other.tag == "Check1" && moveCheck == false) {
			moveCheck = true;
			moveTrigger = true;
		}
		
		if (other.gameObject.layer == 9) {
			if (npcName != "null") {
				Singleton<ResourcePool>.Instance.SetToFreeList (npcName, gameObject);
			}else{
				gameObject.SetActive(false);
			}
		}
	}

	IEnumerator SideStep() {
		transform.Translate (go * moveSpeed * Time.deltaTime, 0f, 0f);
		yield return new WaitForSeconds (1f);
		boolchg ();
	}

	void boolchg() {
		moveTrigger = false;
		movechk2 = true;
		StopCoroutine (SideStep());
	}
}
