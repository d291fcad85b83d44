/*
 * Gives each component type a shared instance, caching the first active one found in the scene and
 * logging an error when none exists.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{	
	private static T _instance;
	
	public static T Instance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(T)) as T;
				if(_instance == null){
					Debug.LogError("There's no active " + typeof(T) + " object");
				}
			}
			
			return _instance;
		}
	}
}
