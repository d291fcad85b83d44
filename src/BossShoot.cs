using UnityEngine;

public class BossShoot : MonoBehaviour {
	public float coolTime = 0.9f; //초기 공격 속도
	public float _time = 2.0f; //다음 공격까지의 시간
	public string bulletName;
	public Transform shootPos;
	public bool attack;
	
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(attack)
		{
			// Counts down by real frame time; the first shot waits coolTime, every later shot
			// waits _time.
			coolTime -= Time.deltaTime;
			
			if(coolTime <= 0) //공격속도가 0보다 낮으면 Shoot
			{
				Shoot();
				coolTime = _time;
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
		// Firing starts only once the boss reaches the "Finish" trigger and never stops
		// afterwards.
		if (other.tag == "Finish") {
			attack = true;
		}
	}
}
