/*
 * Moves a pooled enemy bullet: each OnEnable finds the player and, by bulletType, either aims at
 * it or keeps a fixed course. It stores a code that Update's Shoot branches on. The sickle type
 * waits one second before it starts moving.
 */
using UnityEngine;
using System.Collections;

public class BulletEnemy : MonoBehaviour {
	public float ProjectileSpeed = 5f; //총알 속도
	public enum BulletType {None, Type3D, Type2D, TypeLine, TypeLine2, TypeSickle};
	public BulletType bulletType;
	public string resourceName;

	private Transform myTransform;
	private Transform target;
	private Vector3 heading;
	private float distance;
	private Vector3 direction;
	private int shootType;
	private bool isGo;

	void OnEnable() {
		myTransform = transform;

		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		target = player.transform;

		switch(bulletType) {
		case BulletType.Type3D:
			shootType = 1;
			// Type3D turns the bullet to face the player, so local forward points at where the
			// player was at spawn.
			myTransform.LookAt (target);
			break;
		case BulletType.Type2D:
			shootType = 2;
			heading = target.position - myTransform.position;
			distance = heading.magnitude;
			direction = heading/distance;
			break;
		case BulletType.TypeLine:
			shootType = 3;
			break;
		case BulletType.TypeLine2:
			shootType = 4;
			heading = target.position - myTransform.position;
			distance = heading.magnitude;
			direction = heading/distance;
			break;
		case BulletType.TypeSickle:
			shootType = 5;
			// isGo is cleared on each enable, so a reused sickle bullet pauses again until Wait
			// sets it after one second.
			isGo = false;
			heading = target.position - myTransform.position;
			distance = heading.magnitude;
			direction = heading/distance;
			StartCoroutine(Wait());
			break;
		default:
			break;
		}
	}

	void Update() {
		Shoot ();
	}

	void Shoot() {
		float move = ProjectileSpeed * Time.deltaTime;
		if (shootType == 1) {
			transform.Translate (Vector3.forward * move);
		}
		else if (shootType == 2) {
			transform.Translate (direction * move);
		}
		else if (shootType == 3) {
			transform.Translate (Vector3.up * move);
		}
		else if (shootType == 4) {
			// Halving x makes the path steeper than the aim line: for direction (0.6, -0.8) the
			// bullet moves (0.3, -0.8) per unit of move.
			transform.Translate (direction.x*0.5f * move, direction.y * move, direction.z * move);
		}
		else if(shootType == 5 && isGo) {
			transform.Translate(direction * move);
		}
	}
	
	IEnumerator Wait() {
		yield return new WaitForSeconds(1f);
		isGo = true;
	}
}
