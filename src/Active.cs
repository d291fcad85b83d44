/*
 * When a trigger tagged Active enters, switches on the Enemy_fly child of this object.
 */
using UnityEngine;

public class Active : MonoBehaviour {
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Active")
		{
			GameObject.Find("Enemy");
			transform.FindChild("Enemy_fly").gameObject.SetActive(true);
		}
	}
}
