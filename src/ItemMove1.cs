/*
 * Moves an item diagonally each frame, starting toward x = 0 and changing direction when it
 * touches objects on layers 10, 11 or 8.
 */
using UnityEngine;

public class ItemMove1 : MonoBehaviour {
	
	public string resourceName;
	
	public float moveSpeed;
	public static int score = 500;
	public float x,y;
	private float amtToMoveX,amtToMoveY;
	private float xVector = 1;
	public float yVector = -1;
	
	
	void OnEnable()
	{
		// Objects spawned right of x = 0 head left, and the others head right.
		if(transform.position.x > 0)
		{
		    xVector = -1;
		}
		
		else 
		{
		   xVector = 1;
		}
	}
	
	
	// Update is called once per frame
	void Update () {
		// Speed per axis is direction × x or y × moveSpeed, scaled by frame time.
		amtToMoveX = xVector * x * moveSpeed * Time.deltaTime;
		amtToMoveY = yVector * y * moveSpeed * Time.deltaTime;
		transform.Translate(amtToMoveX, amtToMoveY, 0);
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
	   // Layer 10 sends the item right, layer 11 sends it left, and layer 8 sends it down.
	   if(other.gameObject.layer == 10)
		xVector = 1f;
		else if(other.gameObject.layer == 11)
		xVector = -1f;
		if(other.gameObject.layer == 8)
		yVector = -1f;
	}
}
