/*
 * Clicking this object opens the game's iOS store listing.
 */
using UnityEngine;

public class LinkApple : MonoBehaviour {
	
	void OnMouseDown()
	{
		Application.OpenURL("https://itunes.apple.com/WebObjects/MZStore.woa/wa/viewSoftware?id=000000000&mt=8");
	}
}
