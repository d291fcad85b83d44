using UnityEngine;

public class Shiled : MonoBehaviour {
	
	public AudioClip guard;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Absorbs one enemy bullet. Clearing shiledSwith makes PCInfo hide the shield on its next
	/// Update.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "EnemyBullet")
		{
			audio.PlayOneShot(guard,0.5f);
			Singleton<ResourcePool>.Instance.SetToFreeList(other.gameObject.GetComponent<BulletEnemy>().resourceName ,other.gameObject);
			PCInfo.shiledSwith = false;
		}
	}
}
