/*
 * Runs a looping spawn script. Each SpawnInfo step waits its spawnTime, then takes its named enemy
 * from ResourcePool at the indexed spawn point. A boss step schedules nothing further until
 * StartNextStage moves past it.
 */
using UnityEngine;

[System.Serializable]
public class SpawnInfo{
	public string enemy;
	public int spawnPos;
	public bool isBoss;
	public float spawnTime = 5.0f;
}

public class Spawner1st : Singleton<Spawner1st>
{
	public Transform[] spawnPos;
	public SpawnInfo[] spInfo;
	
	private int currentScenario;
	
	// Use this for initialization
	void Start ()
	{	
		currentScenario = 0;
		Invoke("Spawn", spInfo[0].spawnTime);
	}
	
	private void OnDisable(){
		CancelInvoke("Spawn");
	}
	
	void Spawn(){
		string enemy = spInfo[currentScenario].enemy;
		Transform pos = spawnPos[spInfo[currentScenario].spawnPos];
		
		ResourcePool.Instance.GetFromFreeList(enemy, pos);
		
		if(!spInfo[currentScenario].isBoss){
			currentScenario++;
			// Wrapping to zero makes the script repeat endlessly.
			if(currentScenario == spInfo.Length){
				currentScenario = 0;
			}
			Invoke("Spawn", spInfo[currentScenario].spawnTime);
		}
	}
	
	void StartNextStage(){
		currentScenario++;
		if(currentScenario == spInfo.Length){
			currentScenario = 0;
		}
		
		Invoke("Spawn", spInfo[currentScenario].spawnTime);
	}
}
