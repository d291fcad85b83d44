/*
 * Moves a pooled enemy down at a fixed 3 units per second until a BatActive trigger switches it to
 * moveSpeed with a sine sway on x. Kills award score and spawn Fx, and unpooled ones also send
 * Addcount to target. Layer 9 removes it.
 */
using UnityEngine;

public class NPCMoveSin : MonoBehaviour {
	public string npcName;
	public float go;
	public int hp = 2;
	public int score = 10;
	public float moveSpeed = 5f;
	public float index = 0;
	public GameObject target;

	public string Fx;
	public Transform FxPos;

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
		index = 0f;
		gameObject.SetActive (true);
		
		if (myPosition.x > 0) {
			go = -1f;
		} else{
			go = 1f;
		}
	}
	
	void Update () {
		if (sinSwitch) {
			index += Time.deltaTime;
			
			// The sine starts at zero, so the sway begins at rest and first heads toward x 0; with
			// amplitude 4 and omega 4 it peaks at 4 units per second after about 0.39 s.
			float x = amplitude * go * Mathf.Sin (omega * index) * Time.deltaTime;
			transform.Translate (x, -1f * moveSpeed * Time.deltaTime, 0.0f, Space.World);
		} else {
			float speedRate = 3f;
			transform.Translate (0.0f, -1* speedRate * Time.deltaTime, 0.0f);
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
		
		if (other.gameObject.layer == 9) {
			if (npcName != "null") {
				Singleton<ResourcePool>.Instance.SetToFreeList (npcName, gameObject);
			}else{
				gameObject.SetActive(false);
			}
		}
	}
}
