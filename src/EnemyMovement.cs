using UnityEngine;

public class EnemyMovement : MonoBehaviour {
	public static bool healthDecrease;
	void Start () {
		healthDecrease=false;
	}

	void Update () {
	  if(Time.timeScale==1){
		// Within 3 units of the player it attacks, else it walks on as the player does.
		if(Vector3.Distance(transform.position,PlayerMovement.plyr.transform.position)<3){
		  healthDecrease=true;
		}else{
		  transform.position=Vector3.Lerp(transform.position,PlayerMovement.plyr.transform.position, Time.deltaTime);
		}
	  }
	}
}
