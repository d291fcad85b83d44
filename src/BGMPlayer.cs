using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class BGMPlayer : Singleton<BGMPlayer> {
	
	public AudioClip[] bgmClips;
	
	public int playIndex;
	public int playIndexBack;
	
	float playCheckTime = 0.01f;
	
	/// <summary>
	/// A copy loaded with a scene destroys itself when a BGMPlayer is already there, so the one kept
	/// by DontDestroyOnLoad survives scene loads.
	/// </summary>
	void Awake()
	{
		BGMPlayer[] players 
	     = FindObjectsOfType(typeof(BGMPlayer)) as BGMPlayer[];
	
	 if(players.Length != 1)
	 {
		  Destroy(gameObject);
	  }
	}
	 // Use this for initialization
	 void Start () {
			DontDestroyOnLoad(this.gameObject);
			audio.volume = 1f;
	}
	
	public void LetsPlay()
	{
	   // Every 0.01 s, restarts the clip at playIndex if nothing is playing, so the current track
	   // loops.
	   InvokeRepeating("PlayBGM", 0f, playCheckTime);
	}
	
	 void PlayBGM()
	{
	   if(!audio.isPlaying) 
		{
			// An index past the end of the list wraps to the first clip.
			if(playIndex > bgmClips.Length - 1)
			{
				playIndex = 0;
			}
			audio.clip = bgmClips[playIndex];
			audio.Play();
		
		
		}
	}
	
	public void StopBGM()
	{
		audio.Stop();
		CancelInvoke();
		// This resets playIndex, so callers must set the index after calling StopBGM.
		playIndex = 0;
	}
	
	public void PlayerIndexSave()
	{
		playIndexBack = playIndex;
	}
}
