/*
 * Moves the player through a list of target points, advancing one waypoint each time the static
 * waveCmp flag is raised. Update works only while timeScale is 1: it eases the player toward
 * currentPosition, plays the walking sound and sets a fixed facing at some waypoints. Reaching
 * index 15 shows the finished panel and drops timeScale, which stops further movement.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {
	private AudioSource walking;

	public float speed = 1f;
	public static GameObject plyr;
	public GameObject[] targets;
	public Vector3 currentPosition,endposition,previousPosition;
	public static bool scope;
	public static int index;

	private float startspeed = 3f;
	public static bool waveCmp;
	public bool playerMoved;
	public GameObject gameFinishedPanel;
	public GameObject AdsManager;
	void Start () {
		walking=transform.GetComponent<AudioSource>();
		index = 0;
		plyr = gameObject;
		waveCmp = false;
		playerMoved=true;
		currentPosition=targets[0].transform.position;
		scope = false;
	}

	 void Update (){
	  if(Time.timeScale==1){
	    if(index==15){
			gameFinishedPanel.SetActive(true);
			this.AdsManager.SendMessage("ShowHeyZap",SendMessageOptions.DontRequireReceiver);
			Time.timeScale=0.75f;
		}
		if(playerMoved){
		 if(Vector3.Distance(transform.position,currentPosition)<3){
			playerMoved=false;
			walking.Stop();
       	 }else{
	  		// Lerp covers a fixed share of the remaining gap each frame: with speed 1 and a 0.02 s
	  		// frame, that is 2%, so motion slows until the 3-unit stop.
	  		transform.position=Vector3.Lerp(transform.position,currentPosition, speed * Time.deltaTime);
			if(PlayerPrefs.GetInt("GameSound")==0){
			 walking.Stop();
			}else if(!walking.isPlaying){
			 walking.Play();
			}
			switch(index){
			  case 5:transform.rotation=Quaternion.Euler(0,45,0);break;
			  case 6:transform.rotation=Quaternion.Euler(0,0,0);break;
			  case 10:transform.rotation=Quaternion.Euler(0,90,0);break;
			  case 11:transform.rotation=Quaternion.Euler(0,180,0);break;
			  case 14:transform.rotation=Quaternion.Euler(0,-90,0);break;
			  default:break;
	  	    }
		  if(scope){
	  	    GameObject.FindGameObjectWithTag("WeaponManager").SendMessage("DisableZoom",SendMessageOptions.DontRequireReceiver);
	  	    scope = false;
	  	  }
        }
		}
       if(waveCmp){
		waveCmp=false;
  	    PlayerNextPosition();
       }
     } 
    }

   public void PlayerNextPosition(){
  	 index++;
  	 // index is incremented before reading targets, so reaching index 15 needs at least 16
  	 // entries.
  	 currentPosition = targets [index].transform.position;
	 playerMoved=true;
  	 scope = true;
	 Debug.Log(index);
   }
}
