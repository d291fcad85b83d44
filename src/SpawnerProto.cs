/*
 * Instantiates the enemies prefabs in turn every spawnTime seconds after an initial spawnDelay,
 * cycling back to the start of the array.
 */
using UnityEngine;

public class SpawnerProto : MonoBehaviour
{
	public GameObject[] enemies;
	
	private int currentScenario;
	public float spawnTime = 5.0f;
	public float spawnDelay = 3.0f;
	
	// Use this for initialization
	void Start ()
	{
		currentScenario = 0;
		InvokeRepeating("Spawn", spawnDelay, spawnTime);
	}
	
	void Spawn(){
		currentScenario++;
		if(currentScenario == enemies.Length){
			currentScenario = 0;
		}
		Instantiate(enemies[currentScenario], transform.position, transform.rotation);
	}
}
