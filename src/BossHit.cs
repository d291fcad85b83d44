/*
 * Relays player bullet hits on this part to target as a Damage message, after playing hitSound and
 * returning the bullet to the pool.
 */
using UnityEngine;
public class BossHit : MonoBehaviour {
	public GameObject target;
	public AudioClip hitSound;

	void Start() {
	
	}
	void Update() {
	
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "Bullet") {
			audio.PlayOneShot(hitSound, 0.5f);
			Singleton<ResourcePool>.Instance
				.SetToFreeList(other.GetComponent<BulletPlayer>().resourceName, 
				               other.gameObject);
			target.SendMessage("Damage");
		}
	}
}
