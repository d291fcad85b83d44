/*
 * Scrolls a background down at bgsScrollSpeed units per second and wraps it back to the top once
 * it passes below the screen.
 */
using UnityEngine;

public class BGScorll : MonoBehaviour {
	
	public int zPos;
	
    public int screenHeight = 800;
	public float bgsScrollSpeed = 0.3f;
	// Use this for initialization
	
	void Start () {
	}
	
	void Update () {
		transform.Translate(new Vector3(0, -bgsScrollSpeed * Time.deltaTime, 0));
		// With screenHeight 800, a y below -800 jumps to +800, and zPos sets the depth.
		if(transform.localPosition.y < -screenHeight)
		{
			transform.localPosition = new Vector3(0, screenHeight, zPos);
		}
	}

}
