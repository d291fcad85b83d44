/*
 * Moves a pooled enemy down its local y axis. When bullet hits bring its health to zero, it awards
 * score, spawns the Fx effect and leaves. It also leaves on touching layer 9.
 */
using UnityEngine;

public class NPCMove : MonoBehaviour {
	public string npcName;
	public int hp = 2;
	public int score = 10;
	public string Fx;
	public float moveSpeed = 5f;
	public Transform FxPos;

	private int baseHp;

	void OnEnable() {
		baseHp = hp;
		gameObject.SetActive (true);
	}

	void Update () {
		transform.Translate (0f, -1f * moveSpeed * Time.deltaTime, 0f);
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "Bullet") {
			Singleton<ResourcePool>.Instance
				.SetToFreeList(other.GetComponent<BulletPlayer>().resourceName, 
				               other.gameObject);
			baseHp--;
			if(baseHp <= 0) {
				Singleton<ScoreManager>.Instance.AddScore(score);
				Singleton<ResourcePool>.Instance.GetFromFreeList (Fx, FxPos);
				// When npcName is the literal text "null", the object is deactivated instead of
				// being handed to the pool.
				if (npcName != "null") {
					Singleton<ResourcePool>.Instance.SetToFreeList (npcName, gameObject);
				}else{
					gameObject.SetActive (false);
				}
			}
		}
		
		if (other.gameObject.layer == 9) {
			if (npcName != "null") {
				Singleton<ResourcePool>.Instance.SetToFreeList (npcName, gameObject);
			}else{
				gameObject.SetActive(false);
			}
		}
	}
}
