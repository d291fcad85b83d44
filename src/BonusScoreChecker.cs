/*
 * When this object is disabled, sends Addcount to target if one is set.
 */
using UnityEngine;

public class BonusScoreChecker : MonoBehaviour {
	public GameObject target;

	void OnDisable () {
		if (target == null)
			return;

		target.SendMessage ("Addcount");
	
	}
}
