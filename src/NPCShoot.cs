/*
 * Fires pooled bullets from shootPos while attack is on. The first shot comes after minTime
 * seconds of armed time and later ones every maxTime seconds. AtkStarter arms it, while AtkEnder
 * and Check2 disarm it without resetting the countdown.
 */
using UnityEngine;

public class NPCShoot : MonoBehaviour {
	public float minTime;
	public float maxTime = 5f;
	public string bulletName;
	public Transform shootPos;
	public bool attack;

	private float coolTime; //초기 공격 속도
	
	void OnEnable() {
		attack = false;
		coolTime = minTime;
	}
	
	void Update () {
		if(attack)
		{
			coolTime -= Time.deltaTime;
			
			if(coolTime <= 0) //공격속도가 0보다 낮으면 Shoot
			{
				Shoot ();
				coolTime = maxTime;
			}
		}
	}

	void Shoot() {
		Singleton<ResourcePool>.Instance
			.GetFromFreeList(bulletName,
			                 shootPos);
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Check2") {
			attack = false;
		}
		
		if (other.tag == "AtkStarter") {
			attack = true;
		}
		
		if (other.tag == "AtkEnder") {
			attack = false;
		}
	}
}
