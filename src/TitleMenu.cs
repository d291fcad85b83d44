/*
 * Title screen that resets score and lives; the first click starts the music, blinks the start
 * label and loads another scene after 1.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class TitleMenu : MonoBehaviour
{	
	public GUIText start;
	
	public static int hiScore = 0;
	
	public int loadLevel = 1;
	/// <summary>
	/// Blocks repeated clicks while a load is pending.
	/// </summary>
	public static bool isStart = false;
	
	void Awake(){
		PCInfo.score = 0;
		PCInfo.lives = 3;
	}
	
	void Update(){
		if(Input.GetMouseButtonDown(0) && isStart == false){
			StopCoroutine("ColorChange");
			StartCoroutine("LoadLevel");
			InvokeRepeating("BlinkText", 0.2f, 0.2f);
			isStart = true;
		}
	}
	
	void BlinkText(){
		StartCoroutine("ColorChange");
	}
	
	IEnumerator ColorChange(){
		start.material.color = Color.black;
		
		yield return new WaitForSeconds(0.1f);
		
		start.material.color = Color.white;
	}
	
	IEnumerator LoadLevel(){
		Singleton<BGMPlayer>.Instance.LetsPlay();
		
		yield return new WaitForSeconds(1.5f);
		
		Application.LoadLevel(loadLevel);
		isStart = false;
	}
}
