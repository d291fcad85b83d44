/*
 * Activates preset wave objects one after another, each after its own timer, stopping after the
 * last.
 */
using UnityEngine;

[System.Serializable]
public class WaveInfo{
	public GameObject wave;
	public float timer;
}

public class WaveTimer : MonoBehaviour
{
	public WaveInfo[] waveInfo;
	private int currentScenario;
	
	void Start ()
	{
		currentScenario = 0;
		Invoke("ActiveWave", waveInfo[0].timer);
	}
	
	void ActiveWave(){
		GameObject wave = waveInfo[currentScenario].wave;
		
		wave.SetActive(true);
		
		// Each timer counts from the previous activation, so timers 2 and 3 activate waves at 2
		// and 5 seconds.
		currentScenario++;
		if(currentScenario == waveInfo.Length){
			CancelInvoke("ActiveWave");
		}
		else{
			Invoke("ActiveWave", waveInfo[currentScenario].timer);
		}
	}
}
