/*
 * Moves a pooled cloud enemy sideways while Idle adds a vertical bob, and contacts on layers 10
 * and 11 flip its direction. A CloudTrigger briefly pushes it down. Once its health runs out, it
 * dives toward where the player was at that moment. Layer 9 contact or four flips remove it.
 */
using UnityEngine;
using System.Collections;

public class NPCCloud : MonoBehaviour {
	public string npcName;
	public float go;
	public float index = 0;
	public int hp = 1;
	public float moveSpeed = 2.0f;
	public AudioClip hit;

	private int baseHp;
	//파도처럼 움직이기
	public float amplitude = 4f;
	public float omega = 4f;
	private Vector3 myPosition;
	//터짐
	private bool isGoDown = false;
	private Transform target;
	private Vector3 heading;
	private float distance;
	private Vector3 direction;
	private bool isTranslateChange = false;
	//맞으면 변경
	private int changeCount = 0;

	/// <summary>
	/// Runs on each pool reuse, so health, state flags, the bounce count and direction are reset
	/// here; clouds on the right start moving left.
	/// </summary>
	void OnEnable() {
		myPosition = transform.position;
		baseHp = hp;
		gameObject.SetActive (true);
		isGoDown = false;
		isTranslateChange = false;
		changeCount = 0;
		if (myPosition.x > 0) {
			go = -1f;
		} else{
			go = 1f;
		}
	}

	void Update() {
		Idle ();
		if (isGoDown) {
			// The dive runs at 10.5 units per second along the direction fixed in GoDown; the
			// sideways drift stops but the bob continues.
			transform.Translate(direction*10.5f*Time.deltaTime);
		} else if (isTranslateChange) {
			// Each ChangeTranslate moves one frame's step down and clears the flag 0.3 s later, so
			// the cloud sinks every frame until the first one clears it.
			StartCoroutine(ChangeTranslate());
		} else{
			transform.Translate (go * moveSpeed * Time.deltaTime, 0, 0, Space.Self);
		}
		// Four direction flips from layer 10 or 11 contacts end the cloud's run.
		if (changeCount >= 4) {
			changeCount = 0;
			if (npcName != "null") {
				Singleton<ResourcePool>.Instance.SetToFreeList (npcName, gameObject);
			}else{
				gameObject.SetActive (false);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "Bullet") {
			Singleton<ResourcePool>.Instance
				.SetToFreeList(other.GetComponent<BulletPlayer>().resourceName, 
				               other.gameObject);
			baseHp--;
			// The isGoDown check keeps later hits from replaying the sound or re-aiming the dive.
			if(baseHp <= 0 && isGoDown == false) {
				audio.PlayOneShot(hit, 0.5f);
				GoDown();
			}
		}

		if (other.tag == "CloudTrigger") {
			isTranslateChange = true;
		}
		
		//left right bottom
		if (other.gameObject.layer == 10) {
			go = 1f;
			changeCount++;
		} else if(other.gameObject.layer == 11){
			go = -1f;
			changeCount++;
		}

		if (other.gameObject.layer == 9) {
			if (npcName != "null") {
				Singleton<ResourcePool>.Instance.SetToFreeList (npcName, gameObject);
			}else{
				gameObject.SetActive (false);
			}
		}
	}

	//구름이 가운데로 내려오도록
	void Idle() {
		index += Time.deltaTime;
		
		// The per-frame step is the velocity of a sine bob: with amplitude 4 and omega 4 the
		// vertical speed is 4·cos(4t), so the offset swings about ±1 unit.
		float y = amplitude * Mathf.Cos (omega * index) * Time.deltaTime;
		transform.Translate (0.0f,y, 0.0f, Space.World);
	}

	IEnumerator ChangeTranslate() {
		transform.Translate (0, -1f * moveSpeed * Time.deltaTime, 0);
		yield return new WaitForSeconds(0.3f);
		isTranslateChange = false;
	}

	void GoDown() {
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		target = player.transform;
		
		heading = target.position - transform.position;
		distance = heading.magnitude;
		direction = heading / distance;
		isGoDown = true;
	}
}
