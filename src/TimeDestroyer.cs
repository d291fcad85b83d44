/*
 * Returns a pooled object lifeTime seconds after each enable, and grants a bonus each time
 * Addcount has been called index times.
 */
using UnityEngine;

public class TimeDestroyer : MonoBehaviour {
	
	
	public int bonusScore;
	
	public int index;
	int count;
	
	
	public string poolName;
	public float lifeTime = 15f;
	
	 void OnEnable()
	{
		// The count restarts on every enable, so a reused object begins from zero.
		count = 0;
		Invoke("ReturnObject",lifeTime);
	}
	
	void OnDisable()
	{
		CancelInvoke("ReturnObject");
	}
	
	void ReturnObject()
	{
		count = 0;
		Singleton<ResourcePool>.Instance.SetToFreeList(poolName,gameObject);
	}
	
	public void Addcount()
	{
		count++;
		// With index 5, the fifth call shows the bonus text and adds bonusScore, and then counting
		// starts over.
		if(count >= index)
		{
			count = 0;
			Singleton<GameManager>.Instance.EnableBonusUI();
			Singleton<ScoreManager>.Instance.BonusScore(bonusScore);
		}
	}
}
