/*
 * Clicking this object opens the game's Android store page.
 */
using UnityEngine;

public class LinkAnd : MonoBehaviour {
	
	
	void OnMouseDown()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.shooter");
	}
}
