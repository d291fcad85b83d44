/*
 * Singleton player gun that fires a volley every time seconds while isEnableToShoot is set, with
 * more shots per volley at higher PCInfo.lv. Each shot takes a bullet from the ResourcePool by
 * name and places it at a muzzle transform. PCInfo turns shooting off on death and at stage clear,
 * and turns it back on at respawn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PCShoot : Singleton<PCShoot> {
	
   public string[] bulletName;
   public Transform[] pos;
   public bool isEnableToShoot;
   public float time = 0.5f;
   public float timeSub = 0.2f;
	
	void Start()
	{
		// The repeat rate is fixed when Start runs, so later changes to time do not alter it.
		InvokeRepeating("Shoot",0, time);
	}
	
	
	void OnDisable()
	{
		CancelInvoke("Shoot");
	}
	
	public void StartShoot()
	{
		isEnableToShoot = true;
	}
	
   void Shoot()
   {
	   // Volleys are skipped, not queued, while shooting is off.
	   if(!isEnableToShoot) return;
	   {
		  // lv 1 to 4 fire that many shots from bulletName[0], and lv 5 fires four shots from
		  // bulletName[1]. Any other level fires nothing, and every shot uses pos[0].
		  if(PCInfo.lv == 1)
		  {
			  Fire1(0,0);
		  }
		  else if(PCInfo.lv == 2)
		  {
			  StartCoroutine(Fire2(0,0));
		  }
		  else if(PCInfo.lv == 3)
		  {
			  StartCoroutine(Fire3(0,0));
		  }
		  else if(PCInfo.lv == 4)
		  {
			  StartCoroutine(Fire4(0,0));
		  }
		  else if (PCInfo.lv == 5)
		  {
			  StartCoroutine(Fire4(1,0));
		  }
	   }
   }
	
	void Fire1(int bulletIndex, int posIndex)
	{
		Singleton<ResourcePool>.Instance.GetFromFreeList(bulletName[bulletIndex],pos[posIndex]);
	}
	
	/// <summary>
	/// Shots within a volley are spaced by timeSub. With the defaults, a four-shot volley spans 0.6
	/// s, so it overlaps the next volley, which starts 0.5 s later.
	/// </summary>
	IEnumerator Fire2(int bulletIndex, int posIndex)
	{
	    Singleton<ResourcePool>.Instance.GetFromFreeList(bulletName[bulletIndex],pos[posIndex]);
		yield return new WaitForSeconds(timeSub);
	    Singleton<ResourcePool>.Instance.GetFromFreeList(bulletName[bulletIndex],pos[posIndex]); 
	}
	
	IEnumerator Fire3(int bulletIndex, int posIndex)
	{
	    Singleton<ResourcePool>.Instance.GetFromFreeList(bulletName[bulletIndex],pos[posIndex]);
		yield return new WaitForSeconds(timeSub);
	    Singleton<ResourcePool>.Instance.GetFromFreeList(bulletName[bulletIndex],pos[posIndex]); 
		yield return new WaitForSeconds(timeSub);
	    Singleton<ResourcePool>.Instance.GetFromFreeList(bulletName[bulletIndex],pos[posIndex]); 
	}
	
	IEnumerator Fire4(int bulletIndex, int posIndex)
	{
	    Singleton<ResourcePool>.Instance.GetFromFreeList(bulletName[bulletIndex],pos[posIndex]);
		yield return new WaitForSeconds(timeSub);
	    Singleton<ResourcePool>.Instance.GetFromFreeList(bulletName[bulletIndex],pos[posIndex]); 
		yield return new WaitForSeconds(timeSub);
	    Singleton<ResourcePool>.Instance.GetFromFreeList(bulletName[bulletIndex],pos[posIndex]); 	
		yield return new WaitForSeconds(timeSub);
	    Singleton<ResourcePool>.Instance.GetFromFreeList(bulletName[bulletIndex],pos[posIndex]); 	
	}
}
