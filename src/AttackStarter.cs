/*
 * Once atkTimer seconds have passed after Start, switches on the AtkStarter child of the Triggers
 * object.
 */
using UnityEngine;

public class AttackStarter : MonoBehaviour {
	
	
	public float atkTimer = 10f;
	// Use this for initialization
	void Start () {
		// Invoke looks the method up by its name, so renaming Active breaks this call without a
		// compile error.
		Invoke("Active", atkTimer);
	}
	

	
	void Active()
	{
		
		GameObject go = GameObject.Find("Triggers");
		go.transform.FindChild("AtkStarter").gameObject.SetActive(true);
	}
}
