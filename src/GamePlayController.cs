/*
 * Drives the in-game HUD and its overlay panels: Start wires each button to one of five click
 * handlers, and each handler tells buttons apart by GameObject name. Time.timeScale doubles as the
 * game state, where exactly 1 means playing. Pausing sets it to 0.9, which blocks shooting,
 * zooming, pausing again and PlayerMovement's Update until a handler restores 1. Home buttons load
 * scene 0 and replay buttons load scene 1.
 */
using UnityEngine;

public class GamePlayController : MonoBehaviour {
		public GameObject shootButton, zoomButton, pauseButton, resumeButton, replayButton1, replayButton3,
	                  		replayButton4, weaponManager, nextStageButton1, pausePanel, levelUpPanel, gamePanel, 
					  		gameOverPanel,gameFinishedPanel,homeButton,homeButton1,homeButton3,homeButton4;
		private AudioSource zoomSound;
		void Start () {
		  zoomSound=transform.GetComponent<AudioSource>();
		  UIEventListener.Get(zoomButton).onClick+=MyClick;
		  UIEventListener.Get(shootButton).onClick+=MyClick;
		  UIEventListener.Get(pauseButton).onClick+=MyClick;
		
		  UIEventListener.Get(resumeButton).onClick+=pausePan;
		  UIEventListener.Get(homeButton).onClick+=pausePan;
		
	      UIEventListener.Get(replayButton1).onClick+=gameOverPan;
	      UIEventListener.Get(homeButton1).onClick+=gameOverPan;
		
		  UIEventListener.Get(replayButton3).onClick+=levelUpPan;
		  UIEventListener.Get(homeButton3).onClick+=levelUpPan;
		  UIEventListener.Get(nextStageButton1).onClick+=levelUpPan;
		
		  UIEventListener.Get(replayButton4).onClick+=gameFinishedPan;
		  UIEventListener.Get(homeButton4).onClick+=gameFinishedPan;
			
		  // Resets the kill counter in player preferences each time this scene starts, so a replay
		  // begins from zero.
		  PlayerPrefs.SetInt("KilledEnemy",0);
		  gamePanel.SetActive(true);
		  pausePanel.SetActive(false);
		  gameOverPanel.SetActive(false);
		}
		
		void Update () {
		  // Escape only pauses while timeScale is exactly 1, so pressing it with the pause panel
		  // open does nothing. The steps mirror the pause-button branch in MyClick.
		  if (Input.GetKeyDown (KeyCode.Escape)&&Time.timeScale==1) {
       	     Time.timeScale=0.9f;	
			 pausePanel.SetActive(true);
			 AdsManager.ShowHeyzapInterstitial();
			 AdsManager.ShowBanner();
       		 gamePanel.SetActive(false);
    	    }
		}
	 /// <summary>
	 /// Shared handler for shoot, zoom and pause. Buttons are matched by name, so if two share a
	 /// name the earlier branch wins, and every action is ignored unless timeScale is exactly 1.
	 /// </summary>
	 void MyClick(GameObject tempGO)
    { 
      if(tempGO.name==shootButton.name){
		if(Time.timeScale==1){
		  weaponManager.SendMessage("Shoot",SendMessageOptions.DontRequireReceiver);
		}
	  }else if(tempGO.name==zoomButton.name){
		if(Time.timeScale==1){
			// A GameSound value of 0 mutes the zoom sound; any other value plays it before the
			// weapon manager is told to zoom.
			if(PlayerPrefs.GetInt("GameSound")==0){
				zoomSound.Stop();
			}else{
			 zoomSound.Play();
			}
		  weaponManager.SendMessage("Zoom",SendMessageOptions.DontRequireReceiver);
		}
	  }else if(tempGO.name==pauseButton.name){
		if(Time.timeScale==1){
        	Time.timeScale=0.9f;	
			pausePanel.SetActive(true);
			AdsManager.ShowHeyzapInterstitial();
	  	 	AdsManager.ShowBanner();
			gamePanel.SetActive(false);
		}
	  }
    }
	
	/// <summary>
	/// Resume and home both hide the banner, close the pause panel and reshow the game panel. Any
	/// other button name gets only those steps.
	/// </summary>
	void pausePan(GameObject pauseGo){
	   if(pauseGo.name==resumeButton.name){
         	Time.timeScale=1;	
       	}else if(pauseGo.name==homeButton.name){
		 Application.LoadLevel(0);
    	  Time.timeScale=1;
		}
		AdsManager.HideBanner();
        	pausePanel.SetActive(false);
        	gamePanel.SetActive(true);
	}
	
	void gameOverPan(GameObject gameOv){
	  // Replay and home both restore timeScale to 1 so the new scene does not start paused. The
	  // panel is hidden either way.
	  if(gameOv.name==replayButton1.name){
		Application.LoadLevel(1);
		Time.timeScale=1;
	  }else if(gameOv.name==homeButton1.name){
		 Application.LoadLevel(0);
    	 Time.timeScale=1;
	  }
	  gameOverPanel.SetActive(false);
	}
	
	void levelUpPan(GameObject nextGo){
	  if(nextGo.name==replayButton3.name){
		Application.LoadLevel(1);
		Time.timeScale=1;
	  }else if(nextGo.name==homeButton3.name){
		 Application.LoadLevel(0);
    	 Time.timeScale=1;
	  }else if(nextGo.name==nextStageButton1.name){
		// Next stage restores timeScale, which lets PlayerMovement's Update run again.
		Time.timeScale=1;
	  }
	  levelUpPanel.SetActive(false);
	}
	void gameFinishedPan(GameObject gameFinsh){
	 if(gameFinsh.name==replayButton4.name){
		Application.LoadLevel(1);
		Time.timeScale=1;
	  }else if(gameFinsh.name==homeButton4.name){
		 Application.LoadLevel(0);
    	 Time.timeScale=1;
	  }
	gameFinishedPanel.SetActive(false);
	}
}
