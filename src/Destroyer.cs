/*
 * Returns bullets that enter this trigger to the resource pool, and the bullet and enemybullet
 * flags choose which kinds this instance takes.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour {
	
	public bool bullet;
	public bool enemybullet;
	
	void OnTriggerEnter2D(Collider2D other)
	{
		// Each tag reads a different component for its pool name, so an object with that tag must
		// carry the matching bullet script.
		if(other.tag == "Bullet" && bullet)
            Singleton<ResourcePool>.Instance.
                  SetToFreeList(other.GetComponent<BulletPlayer>().resourceName,other.gameObject);
		
		if(other.tag == "EnemyBullet" && enemybullet)
            Singleton<ResourcePool>.Instance.
                  SetToFreeList(other.GetComponent<BulletEnemy>().resourceName,other.gameObject);
		
	}
}
