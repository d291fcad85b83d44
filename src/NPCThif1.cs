/*
 * Moves a pooled enemy sideways along its local x axis, away from the side it spawns on. When its
 * health reaches zero, it awards score, spawns the Fx effect and the dropItemName item, then
 * leaves. Touching layer 9 also removes it.
 */
using UnityEngine;

public class NPCThif1 : MonoBehaviour {
	public string npcName;
	public float go;
	public int hp = 2;
	public int score = 10;
	public float moveSpeed = 5f;
	public string dropItemName;
	public Transform dropItemPos;
	public string Fx;
	public Transform FxPos;

	private int baseHp;
	private Vector3 myPosition;

	void Start() {
		gameObject.SetActive (true);
	}

	/// <summary>
	/// Health resets on each enable, so a pooled reuse comes back at full hp.
	/// </summary>
	void OnEnable() {
		baseHp = hp;
		myPosition = transform.position;
		
		// An enemy spawned exactly at x 0 moves right.
		if (myPosition.x > 0) {
			go = -1f;
		}else {
			go = 1f;
		}
	}

	void Update() {
		transform.Translate (go * moveSpeed * Time.deltaTime, 0f, 0f);
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "Bullet") {
			Singleton<ResourcePool>.Instance
				.SetToFreeList(other.GetComponent<BulletPlayer>().resourceName, 
				               other.gameObject);
			// Each bullet costs one point of health, so with hp 2 the second hit kills.
			baseHp--;
			if(baseHp <= 0) {
				Singleton<ScoreManager>.Instance.AddScore(score);
				Singleton<ResourcePool>.Instance.GetFromFreeList (Fx, FxPos);
				Singleton<ResourcePool>.Instance.GetFromFreeList (dropItemName, dropItemPos);

				if (npcName != "null") {
					Singleton<ResourcePool>.Instance.SetToFreeList(npcName, gameObject);
				} else {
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
