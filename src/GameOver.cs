/*
 * Game-over screen that shows the last score and stops the music. After a 5 s delay it blinks a
 * prompt, and on a click it resets the static player stats and loads scene 0.
 */
using UnityEngine;
using System.Collections;

public class GameOver : MonoBehaviour {
	
	public GUIText myScore;
	
	public GUIText start;
	
	public bool isStart = false;
	public bool isGetMouse = false;
	public bool isBlink = false;
	
	public static int hiScore;
	
	// Use this for initialization
	void Start () {
		myScore.text = PCInfo.score.ToString();
		
		Singleton<BGMPlayer>.Instance.StopBGM();
		
		StartCoroutine("InputDelay");
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// The isBlink guard starts the prompt blink only once.
		if(!isBlink && isGetMouse)
		{
			GameObject go = GameObject.Find("GUI");
		    go.transform.FindChild("GotoTitleLabel").gameObject.SetActive(true);
			// Every 1.6 s a coroutine sets the text white, then black 0.8 s later, so the two
			// colors get equal time.
			InvokeRepeating("BlinkText",0f, 1.6f);
			isBlink = true;
		}
		
		if(Input.GetMouseButtonDown(0) && !isStart && isGetMouse)
		{
			// PCInfo stats are static and outlive scene loads, so they are reset here before a new
			// run starts.
			PCInfo.score = 0; 
		    PCInfo.cScore = 0;
		    PCInfo.lives = 3;
		    PCInfo.lv = 1;
		    LoadLevel();
			isStart = true;
			isGetMouse = false;
		}
	}
	
	IEnumerator InputDelay()
	{
		yield return new WaitForSeconds(5f);
		isGetMouse = true;
	}
	
    void BlinkText()
	{
		StartCoroutine("ColorChange");
		
	}
	
	IEnumerator ColorChange()
	{
		start.material.color = Color.white;
		
		yield return new WaitForSeconds(0.8f);
		
		
		start.material.color = Color.black;
		
	}
		void LoadLevel()
		{
		 Application.LoadLevel(0);
		 isStart = false;
		}
}
