using UnityEngine;

public class Fade : MonoBehaviour {
	
	public float duration = 2f;
	private float alpha = 1.0f;
	private float changeDelta = 0.1f;
	
	public Transform messageTarget;
	public string functionName;
	
	Color originColor;
	
	float repeatTime;
	
	void Start()
	{
		originColor = renderer.material.color;
		
		// Ten steps of 0.1, one every duration × 0.1 s from 4 s after Start, fade the sprite out
		// over duration.
		repeatTime  = duration * changeDelta;
		
		InvokeRepeating("FadeOut",4.0f, repeatTime);
	}
	
	void FadeOut()
	{
		alpha -= changeDelta;
		originColor.a = alpha;
		renderer.material.color = originColor;
		
		// Once transparent, stops fading, calls functionName on messageTarget if set, and hides
		// "StageNum" under "Black".
		if(alpha <= 0)
		{
		  CancelInvoke("FadeOut");
		  if(messageTarget != null)
		  {
			 messageTarget.SendMessage(functionName);
		  }
		
		  GameObject go = GameObject.Find("Black");
		  go.transform.FindChild("StageNum").gameObject.SetActive(false);
		}
	}
}
