/*
 * Once lifeTime seconds have passed after an enable, hides the object, stops the music, spawns
 * damageEff at its position and sets PCInfo.isClear.
 */
using UnityEngine;

public class TimeDestroyerBoss : MonoBehaviour {
	
	public string poolName;
	public GameObject damageEff;
	public float lifeTime = 15f;
	
	 void OnEnable()
	{
		Invoke("ReturnObject",lifeTime);
	}
	
	void OnDisable()
	{
		CancelInvoke("ReturnObject");
	}
	
	void ReturnObject()
	{
		gameObject.SetActive(false);
		
		Singleton<BGMPlayer>.Instance.StopBGM();
		
		Instantiate(damageEff, transform.position, Quaternion.identity);
		
		// Setting this flag starts the player's climb and, once the ship reaches the top, the load
		// of the next scene.
		PCInfo.isClear = true;
	}
}
