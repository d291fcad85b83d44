using UnityEngine;

public class DestroyItem : MonoBehaviour {
	
	
	/// <summary>
	/// Returns power items that touch this trigger to the resource pool under their ItemMove
	/// resource name.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "PowerItem")
		{
			Singleton<ResourcePool>.Instance.SetToFreeList(other.GetComponent<ItemMove>().resourceName ,other.gameObject);
		}
		
		
	}
}
