/*
 * On each enable, pushes the item's 2D body left or right at random, with an upward force scaled
 * by yVector.
 */
using UnityEngine;

public class ItemMove : MonoBehaviour {
	
	public string resourceName;
	
	Rigidbody2D rigidBody;
	
	public float xPower = 100;
	public float yPower = 50;
	
	public int score;
	
	public float yVector;
	
	void OnEnable()
	{
		// Random.Range(0,2) returns 0 or 1, so the factor is -1 or +1, and a result of 1 gives
		// +xPower.
		float xVector = (Random.Range(0,2) * 2 - 1) * xPower;
		rigidBody = GetComponent<Rigidbody2D>();
		rigidBody.AddForce(new Vector3(xVector,yPower * yVector,0));
	}
}
