/*
 * Starts the game from the menu: the start click swaps the menu for a loading panel and begins
 * loading scene 1 asynchronously.
 */
using UnityEngine;

public class MainMenuGamePlay : MonoBehaviour {
	  public GameObject startButton,startGamePanel,loadingPanel;
	  public UISlider loadSlider;
	  public bool loadng;
	  public AsyncOperation async;

	   void Start () {
	     UIEventListener.Get(startButton).onClick+=myClick;
		 loadSlider.sliderValue=0;
	   }

	  void Update(){
		if(loadng){
		  // Async progress tops out at 0.9 before the scene activates, so dividing by 0.9 scales
		  // it to 0–1.
		  loadSlider.sliderValue=async.progress/0.9f;
			}
	  }
    void myClick(GameObject temGo)
    { if(temGo.name==startButton.name){
	  startGamePanel.SetActive(false);
	  loadng=true;
	  loadingPanel.SetActive(true);
	  async=Application.LoadLevelAsync(1);
	   }
    }
}
