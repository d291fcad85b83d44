/*
 * Moves an enemy along its local x axis at moveSpeed. A kill spawns Fx and the dropItemName item
 * from the pool, deactivates the enemy and adds score to PCInfo.score.
 */
using UnityEngine;

public class NPCThif2 : MonoBehaviour {
	public int hp = 2;
	public int score = 10;
	public float moveSpeed = 5f;
	public string dropItemName;
	public Transform dropItemPos;
	public string Fx;
	public Transform FxPos;
	
	private int baseHp;

	void Start() {
		// Health is set only here, so disabling and re-enabling the object does not restore it.
		baseHp = hp;
		gameObject.SetActive (true);
	}

	void Update() {
		transform.Translate (moveSpeed * Time.deltaTime, 0f, 0f);
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "Bullet") {
			Singleton<ResourcePool>.Instance
				.SetToFreeList(other.GetComponent<BulletPlayer>().resourceName, 
				               other.gameObject);
			baseHp--;
			if(baseHp <= 0) {
				Singleton<ResourcePool>.Instance.GetFromFreeList (Fx, FxPos);
				gameObject.SetActive (false);
				Singleton<ResourcePool>.Instance.GetFromFreeList (dropItemName, dropItemPos);
				PCInfo.score += score;
			}
		}
	}
}
