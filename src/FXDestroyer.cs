/*
 * Hands a pooled effect back to the pool named poolName, lifeTime seconds after each enable.
 */
using UnityEngine;

public class FXDestroyer : MonoBehaviour {
	
	public string poolName;
	public float lifeTime = 15f;
	
	 void OnEnable()
	{
		Invoke("ReturnObject",lifeTime);
	}
	
	void OnDisable()
	{
		// Cancelling on disable keeps a pending return from an earlier enable from pulling the
		// object back early after it has been reused.
		CancelInvoke("ReturnObject");
	}
	
	void ReturnObject()
	{
		Singleton<ResourcePool>.Instance.SetToFreeList(poolName,gameObject);
	}
}
