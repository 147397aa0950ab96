/*
 * Drains player health on a timer while enemies are damaging, shows it on a slider, adds health
 * when the package is clicked, and on zero health slows time, opens game over and shows ads.
 */
using UnityEngine;
using System.Collections;


public class PlayerHealth : MonoBehaviour {
    public UISlider slider;
    public static float health;
    public float tempTime;
    public float timeToDec;
    public UILabel gameOver;
    public GameObject gameOverPanel;
    public GameObject gamePanel;
    public GameObject pausePanel;
    public GameObject healthPackage;
	// Use this for initialization
	void Start () 
    {
        UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", true);
        health=60;
        tempTime=0;
        timeToDec=2;
        // Each click adds 3 health; the slider only refreshes on the next timed drain.
        UIEventListener.Get(healthPackage).onClick+=delegate{healthControl();};
        gameOverPanel.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
    {

        if (Time.timeScale == 1)
        {
            if (EnemyMovement.healthDecrease)
            {
                // One point is lost every timeToDec (2) seconds, so 60 health empties in about 120
                // seconds.
                if (tempTime < timeToDec)
                {
                    tempTime += Time.deltaTime;
                }
                else
                {
                    health -= 1;
                    tempTime = 0;
                    // Dividing by 60 maps health onto the slider, e.g. 45 gives 0.75.
                    slider.sliderValue = health / 60;
                }
            }

            // Setting timeScale to 0.75 makes the outer check fail afterwards, so this runs once.
            if (Mathf.Ceil(health) == 0 && enemyHealth.enemyHitted<4)
            {
                Time.timeScale = 0.75f;
                gameOverPanel.SetActive(true);
                StartCoroutine(ShowAdWhenReady());
                AdsManager.ShowBanner();
            }
        }
    }
    IEnumerator ShowAdWhenReady()
    {
        // Polls every frame until the default placement can be shown.
        while (!UnityEngine.Advertisements.Advertisement.isReady(null))
            yield return null;

        UnityEngine.Advertisements.Advertisement.Show(null, null);
    } 
    private void healthControl()
    {
        health += 3;
    }
    

}
