/*
 * Keeps a pool of disabled prefab instances per named entry, so spawners can reuse objects instead
 * of instantiating new ones. Start fills every entry with numOfResource copies placed at freePos
 * under parentPos. GetFromFreeList moves one of them to a spawn transform and activates it.
 * SetToFreeList disables a returned object and queues it again, adding it to every entry whose
 * name matches.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourcePool : Singleton<ResourcePool>
{	
	public Transform freePos;
	public Transform parentPos;
	
	public Resource[] poolResources;
	
	// Use this for initialization
	void Start ()
	{
		InitializePool();
	}
	
	private void InitializePool(){
		foreach(Resource each in poolResources){
			for(int i=0; i<each.numOfResource; i++){
				// Copies start at freePos and are disabled by SetResource, so they stay hidden
				// until handed out.
				GameObject newOne = (GameObject)Instantiate(each.prefab, freePos.position, Quaternion.identity);
				
				newOne.transform.parent = parentPos;
				each.SetResource(newOne);
			}
		}
	}
	
	public void SetToFreeList(string resourceName, GameObject resource){
		foreach(Resource each in poolResources){
			if(each.resourceName.Equals(resourceName)){
				each.SetToFreeList(resource);
			}
		}
	}
	
	/// <summary>
	/// Returns null when no entry has this name; an exhausted entry grows by one fresh instance,
	/// counted in its numOfResource, before handing it out.
	/// </summary>
	public GameObject GetFromFreeList(string resourceName, Transform spawnPos){
		foreach(Resource each in poolResources){
			if(each.resourceName.Equals(resourceName)){
				if(each.IsEnough){
					return each.GetFromFreeList(spawnPos);
				}
				else{
					// The outer loop stops at the first name match, so this finds that same entry,
					// grows its free list and raises its count.
					foreach(Resource temp in poolResources){
						if(temp.resourceName.Equals(each.resourceName)){
							GameObject newOne = (GameObject)Instantiate(temp.prefab, freePos.position, Quaternion.identity);
							
							newOne.transform.parent = parentPos;
							temp.SetResource(newOne);
							temp.numOfResource++;
							break;
						}
					}
					return each.GetFromFreeList(spawnPos);
				}
			}
		}
		
		return null;
	}
}

[System.Serializable]
public class Resource{
	public string resourceName;
	public GameObject prefab;
	public int numOfResource;
	
	/// <summary>
	/// Created on the first SetResource or SetToFreeList call; IsEnough and GetFromFreeList expect
	/// it to exist already.
	/// </summary>
	private List<GameObject> freeList;
	private List<GameObject> usedList;
	
	public void SetResource(GameObject resource){
		if(freeList == null){
			freeList = new List<GameObject>();
		}
		
		resource.SetActive(false);
		
		freeList.Add(resource);
	}
	
	public GameObject GetFromFreeList(Transform spawnPos){
		if(freeList.Count > numOfResource){
			return null;
		}
		
		// Hands out the oldest free object first and places it at the spawn transform before
		// activating it.
		GameObject temp = freeList[0];
		temp.transform.position = spawnPos.position;
		temp.transform.rotation = spawnPos.rotation;
		temp.SetActive(true);
				
		freeList.RemoveAt(0);
		
		return temp;
	}
	
	public void SetToFreeList(GameObject resource){
		if(freeList == null){
			freeList = new List<GameObject>();	
		}
		
		resource.SetActive(false);
		
		freeList.Add(resource);
	}
	
	public bool IsEnough{
		get{
			return freeList.Count > 0;
		}
	}
}
