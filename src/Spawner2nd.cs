/*
 * Works like Spawner1st, but each step chooses its spawn point by the player's side or at random.
 * A boss step halts scheduling until StartNextStage is called.
 */
using UnityEngine;

[System.Serializable]
public class SpawnInfo2{
	public string enemy;
	
	public bool random;
	public int spawnPosMain;
	public int spawnPosSub;
	
	public bool isBoss;
	public float spawnTime = 5.0f;
}

public class Spawner2nd : Singleton<Spawner2nd>
{
	public Transform[] spawnPos;
	public SpawnInfo2[] spInfo;
	
	private int currentScenario;
	private Transform target;
	
	// Use this for initialization
	void Start ()
	{	
		currentScenario = 0;
		Invoke("Spawn", spInfo[0].spawnTime);
		
		GameObject target_obj = GameObject.FindGameObjectWithTag("Player");
		target = target_obj.transform;
	}
	
	void OnDisable(){
		CancelInvoke("Spawn");
	}
	
	void Spawn(){
		Transform pos;
		string enemy = spInfo[currentScenario].enemy;
		
		if(!spInfo[currentScenario].random){
			// A player at or left of x = 0 uses spawnPosMain, otherwise spawnPosSub; at x = 1.5
			// the sub point is used.
			if(target.position.x <= 0){
				pos = spawnPos[spInfo[currentScenario].spawnPosMain];
			}
			else{
				pos = spawnPos[spInfo[currentScenario].spawnPosSub];
			}
		}
		else{
			// The integer Range excludes its upper bound, so i is always a valid spawnPos index.
			int i = Random.Range(0, spawnPos.Length);
			pos = spawnPos[i];
		}
		
		ResourcePool.Instance.GetFromFreeList(enemy, pos);
		
		if(!spInfo[currentScenario].isBoss){
			currentScenario++;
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
