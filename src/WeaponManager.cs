/*
 * Shoot sends Hit to an active Enemy-tagged object; Zoom toggles the scope, DisableZoom hides it.
 */
using UnityEngine;

public class WeaponManager : MonoBehaviour {
	public GameObject scope;

	void Shoot(){
	  GameObject.FindGameObjectWithTag("Enemy").SendMessage("Hit",SendMessageOptions.DontRequireReceiver);
	}

	void Zoom(){
	  scope.SetActive(!scope.activeSelf);
	}

	void DisableZoom(){
	  scope.SetActive(false);
	}
}
