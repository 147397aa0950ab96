using UnityEngine;

public class enemyHealth : MonoBehaviour {
	public static int enemyHitted;
	public GameObject levelUpPanel;
	private Vector3 spawnPoint;
	void Start () {
		enemyHitted=0;
		spawnPoint=transform.position;
	}

	// Sent by WeaponManager for each shot; the fourth hit completes the wave.
	void Hit(){
	  enemyHitted++;
	  if(enemyHitted==4){
		PlayerPrefs.SetInt("KilledEnemy",PlayerPrefs.GetInt("KilledEnemy")+1);
		EnemyMovement.healthDecrease=false;
		enemyHitted=0;
		PlayerMovement.waveCmp=true;
		transform.position=spawnPoint;
		levelUpPanel.SetActive(true);
		// Lowered so that only Next Stage, restoring 1, lets the player walk on.
		Time.timeScale=0.75f;
	  }
	}
}
