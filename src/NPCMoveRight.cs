/*
 * Moves a pooled enemy down its local y axis. After a Check1 trigger, once at or below y 5.9, it
 * steps sideways away from its spawn side for about a second and then falls again at the same
 * speed. Hits play hitSound. A kill adds score directly to PCInfo.score, spawns Fx and removes the
 * enemy, as does touching layer 9.
 */
using UnityEngine;
using System.Collections;

public class NPCMoveRight : MonoBehaviour {
	public string npcName;
	public float go;
	public AudioClip hitSound;
	public int hp = 2;
	public float moveSpeed = 5f;
	public int score = 10;
	public string Fx;
	public Transform FxPos;

	//init
	private int baseHp;
	private bool moveTrigger = false;

	void OnEnable() {
		Vector3 myPosition = transform.position;
		baseHp = hp;
		moveTrigger = false;
		gameObject.SetActive (true);
		
		if (myPosition.x > 0) {
			go = -1f;
		} else{
			go = 1f;
		}
	}

	void Update () {
		if (moveTrigger) {
			if(transform.position.y <= 5.9) {
				// A new SideStep starts each frame here; the first to end its one-second wait
				// clears moveTrigger, and the ones still waiting clear it again as they finish.
				StartCoroutine("SideStep");
			} else {
				transform.Translate (0f, -1f * moveSpeed * Time.deltaTime, 0f);
			}
		} else {
			transform.Translate (0f, -1f * moveSpeed * Time.deltaTime, 0f);
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "Bullet") {
			audio.PlayOneShot(hitSound, 1f);
			Singleton<ResourcePool>.Instance
				.SetToFreeList(other.GetComponent<BulletPlayer>().resourceName, 
				               other.gameObject);
			baseHp--;
			if(baseHp <= 0) {
				PCInfo.score += score;
				Singleton<ResourcePool>.Instance.GetFromFreeList (Fx, FxPos);
				if (npcName != "null") {
					Singleton<ResourcePool>.Instance.SetToFreeList (npcName, gameObject);
				}else{
					gameObject.SetActive (false);
				}
			}
		} 
		
		if (other.tag == "Check1") {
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
	}
}
