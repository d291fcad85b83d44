/*
 * Flies a player bullet along its local up axis at moveSpeed units per second.
 */
using UnityEngine;

public class BulletPlayer : MonoBehaviour {
	public string resourceName;
	public float moveSpeed = 10f;
	
	void Update () {
		transform.Translate (Vector3.up * moveSpeed * Time.deltaTime);
	}
}
