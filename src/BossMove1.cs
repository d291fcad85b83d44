/*
 * Descends until touching a Finish trigger, then eases toward the player's x position, which
 * TargetChk samples once a second. Start stops the current music, starts track 3 and enables the
 * spawner's Boss child. Bullets count only after the descent ends.
 */
using UnityEngine;

public class BossMove1 : MonoBehaviour {
	public AudioClip hitSound;
	public int score = 10000;
	public int hp = 10;
	public float moveSpeed = 1f;
	public float moveSpeed2 = 10f;
	
	private Transform target;
	private Vector3 targetPos;
	public GameObject damageEff;

	private bool moveTrigger;
	private int baseHp;

	void Start ()
	{
		baseHp = hp;
		moveTrigger = true;
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		target = player.transform;

		gameObject.SetActive (true);
		Singleton<BGMPlayer>.Instance.StopBGM ();
		Singleton<BGMPlayer>.Instance.playIndex = 3;
		Singleton<BGMPlayer>.Instance.PlayerIndexSave ();
		Singleton<BGMPlayer>.Instance.LetsPlay ();
		// LateUpdate eases toward this cached position, so the chase can lag the player by up to a
		// second.
		InvokeRepeating ("TargetChk", 1.0f, 1.0f);

		GameObject.Find ("Spawnner").transform.FindChild ("Boss").gameObject.SetActive (true);
	}
	
	void Update ()
	{
		if(moveTrigger)
			transform.Translate (0f, -1.0f * moveSpeed * Time.deltaTime, 0f);
	}

	void TargetChk ()
	{
		targetPos = target.transform.position;
	}

	void LateUpdate ()
	{
		if(!moveTrigger)
			transform.position = new Vector3 (Mathf.Lerp (transform.position.x, targetPos.x,
			                                              Time.deltaTime * moveSpeed2), transform.position.y,
			                                  transform.position.z);
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		// Bullets that touch the boss while it is still descending are not returned to the pool
		// and keep flying.
		if (other.tag == "Bullet" && !moveTrigger) {
			audio.PlayOneShot(hitSound, 0.5f);
			Singleton<ResourcePool>.Instance
				.SetToFreeList(other.GetComponent<BulletPlayer>().resourceName, 
				               other.gameObject);
			Damage();
		}

		if (other.tag == "Finish") {
			moveTrigger = false;
		}
	}

	/// <summary>
	/// One hit, from the boss's own collider or from a BossHit part.
	/// </summary>
	void Damage()
	{
		baseHp -- ;
		// The killing hit disables the Boss child, awards score, stops the music, spawns damageEff
		// and sets PCInfo.isClear before the boss disables itself.
		if(baseHp <= 0)
		{
			GameObject.Find ("Spawnner").transform.FindChild ("Boss").gameObject.SetActive (false);
			Singleton<ScoreManager>.Instance.AddScore(score);
			Singleton<BGMPlayer>.Instance.StopBGM();
			Instantiate (damageEff, transform.position, Quaternion.identity);
			PCInfo.isClear = true;
			gameObject.SetActive(false);
		}
	}
}
