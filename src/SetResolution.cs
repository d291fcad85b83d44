/*
 * Forces a windowed 320 by 480 resolution when the object wakes.
 */
using UnityEngine;

public class SetResolution : MonoBehaviour
{
	void Awake(){
		Screen.SetResolution(320, 480, false);
	}
}
