using UnityEngine;

public class Spin : MonoBehaviour {
	
	public float speed;
	
	// Update is called once per frame
	void Update () {
		// Rotates about z at `speed` degrees per second.
		transform.Rotate(0f, 0f, speed * Time.deltaTime);
			
	}
}
