/*
 * Clicking this object sends MethodName to Target, unless the stage-clear fly-off is running.
 */
using UnityEngine;

public class Send : MonoBehaviour {
	
	
	public GameObject Target;
	public string MethodName;
	
	void OnMouseDown()
	{
		if(!PCInfo.isClear)
		{
		   Target.SendMessage(MethodName);
		}
	}
}
