/*
 * Scene-wide singleton controller that saves the high score, loads scenes by build index, swaps
 * the music for short power-up and death tracks, and drives the pause and bonus UI. Pause state is
 * passed to pauseTarget by message name, and all music changes go through the BGMPlayer singleton.
 */
using UnityEngine;

public class GameManager : Singleton<GameManager> {

	public GameObject play_button;
	public GameObject pauseTarget;
	public GameObject pause_button;
	public GameObject pause_text;
	public GameObject bonus_text;
	public AudioClip pauseSound;
	
	
	void OnDisable()
	{
		CancelInvoke("DisAbleBonusUI");
	}
	
	public void GameOver()
	{
	   StopAllCoroutines();
	   // The best score is kept in PlayerPrefs under brickScore and is only overwritten by a
	   // higher score, and a missing key reads as 0.
	   if(PCInfo.score > PlayerPrefs.GetInt("brickScore"))
		PlayerPrefs.SetInt("brickScore", PCInfo.score);
       GotoTitle();
	}
	public void GotoTitle()
	{
	   Application.LoadLevel(2);
   	}
	
	public void GameStart()
	{
		GameObject go = GameObject.Find("GUI");
		go.transform.FindChild("Info").gameObject.SetActive(true);
	}
	
	public void StageClear()
	{
		int curStage = Application.loadedLevel;
		
        // Loads the next scene in build order, so index 3 goes to 4.
        Application.LoadLevel(curStage + 1);
	}
	
	public void PowerUp()
	{
		 Singleton<BGMPlayer>.Instance.StopBGM();
	    // Track 5 starts after the stop. One second later playIndex is set back to playIndexBack,
	    // so when this track ends, the repeating PlayBGM check starts the saved track.
	    Singleton<BGMPlayer>.Instance.playIndex = 5;
	    Singleton<BGMPlayer>.Instance.LetsPlay();
	    Invoke("PlayIndexChange",1f);
	}
	
	public void Die()
	{
		 Singleton<BGMPlayer>.Instance.StopBGM();
	    // Same swap as PowerUp, with track 6.
	    Singleton<BGMPlayer>.Instance.playIndex = 6;
	    Singleton<BGMPlayer>.Instance.LetsPlay();
	    Invoke("PlayIndexChange",1f);
	}
	
	void PlayIndexChange()
	{
		Singleton<BGMPlayer>.Instance.playIndex = Singleton<BGMPlayer>.Instance.playIndexBack;
	}
	
	public void Pause()
	{
		Time.timeScale = 0;
		pauseTarget.SendMessage("Pause");
		pause_button.SetActive(false);
		pause_text.SetActive(true);
		play_button.SetActive(true);
		Singleton<BGMPlayer>.Instance.StopBGM();
		// The pause sound plays through this object's own AudioSource, so it is heard even though
		// the music has been stopped.
		audio.PlayOneShot(pauseSound,1f);
		Invoke("PlayIndexChange",0f);
	}
	
	public void UnPause()
	{
		Time.timeScale = 1;
		pauseTarget.SendMessage("UnPause");
		pause_button.SetActive(true);
		pause_text.SetActive(false);
		play_button.SetActive(false);
		Singleton<BGMPlayer>.Instance.LetsPlay();
	}
	
	public void EnableBonusUI()
	{
		bonus_text.SetActive(true);
		// The bonus text hides after 1 s, and OnDisable cancels this pending call if the manager
		// goes away first.
		Invoke("DisAbleBonusUI",1f);

	}
	
	void DisAbleBonusUI()
	{
		bonus_text.SetActive(false);
	}
	
	public void ScoreSave()
	{
	   if(PCInfo.score > PlayerPrefs.GetInt("brickScore"))
	    PlayerPrefs.SetInt("brickScore", PCInfo.score);
	}
}
