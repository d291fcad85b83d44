/*
 * Moves a pooled enemy vertically toward y 0 from the side it spawns on, at a fixed 3 units per
 * second. A BatActive trigger switches it to moveSpeed with a cosine sway on x. Kills award score
 * and spawn Fx, and unpooled ones also send Addcount to target. It leaves on layer 8 when rising
 * or on layer 9 when falling.
 */
using UnityEngine;

public class NPCMoveCos : MonoBehaviour {
	public string npcName;
	public float goX;
	public float goY;
	public int hp = 2;
	public int score = 10;
	public float index = 0;
	public GameObject target;
	public string Fx;
	public Transform FxPos;
	public float moveSpeed = 5f;

	private int baseHp;
	//보스웨이브 몹용
	private bool sinSwitch;
	public float amplitude = 4f;
	public float omega = 4f;
	private Vector3 myPosition;

	void OnEnable() {
		myPosition = transform.position;
		baseHp = hp;
		sinSwitch = false;
		// Resetting the phase makes each reuse start its sway at the same point.
		index = 0f;
		gameObject.SetActive (true);

		if (myPosition.x > 0) {
			goX = -1f;
		} else{
			goX = 1f;
		}

		if (myPosition.y > 0) {
			goY = -1f;
		} else{
			goY = 1f;
		}
	}

	void Update() {
		if (sinSwitch) {
			index += Time.deltaTime;
			
			// With amplitude 4, the sway starts at 4 units per second toward x 0, because goX
			// points away from the spawn side.
			float addX = amplitude * goX * Mathf.Cos (omega * index) * Time.deltaTime;
			transform.Translate (addX, goY * moveSpeed * Time.deltaTime, 0.0f, Space.World);
		} else {
			float speedRate = 3f;
			transform.Translate (0.0f, goY* speedRate * Time.deltaTime, 0.0f);
		}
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
				if (npcName != "null") {
					Singleton<ResourcePool>.Instance.SetToFreeList (npcName, gameObject);
				}else{
					target.SendMessage("Addcount");
					gameObject.SetActive (false);
				}
			}
		}

		if (other.tag == "BatActive") {
			sinSwitch = true;
		}

		// goY is only ever set to exactly 1 or -1 in OnEnable, so this float comparison matches
		// exactly.
		if (other.gameObject.layer == 8 && goY == 1) {
			if (npcName != "null") {
				Singleton<ResourcePool>.Instance.SetToFreeList (npcName, gameObject);
			}else{
				gameObject.SetActive (false);
			}
		}
		
		if (other.gameObject.layer == 9 && goY == -1) {
			if (npcName != "null") {
				Singleton<ResourcePool>.Instance.SetToFreeList (npcName, gameObject);
			}else{
				gameObject.SetActive(false);
			}
		}
	}
}
