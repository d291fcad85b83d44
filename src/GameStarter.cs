/*
 * Hands this scene's music index to BGMPlayer in Awake, then asks it to save that index in Start.
 */
using UnityEngine;

public class GameStarter : MonoBehaviour
{	
    public PCShoot pcShoot;
	public int index = 0;

	// Use this for initialization
	void Awake ()
	{
		Singleton<BGMPlayer>.Instance.playIndex = index;
	}

	private void Start(){
		Singleton<BGMPlayer>.Instance.PlayerIndexSave();
	}

	private void StartGame(){
		pcShoot.StartShoot();
        Singleton<GameManager>.Instance.GameStart();
	}
}
