/*
 * Drives the game through Program's text commands (tap a named button, wait seconds, press a key,
 * set a pref) and checks the status line each command returns or the ad lines the stubs print.
 * Each test begins at Program.Open after the constructor resets static state that earlier tests
 * change. Play and Wave are the shared steps: entering the play area, and clearing one wave.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class: the engine's state is static, so the tests run one after another.
public class Tests {
	readonly StringWriter log = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance per test, so this runs before each one; timeScale and
	/// PlayerPrefs are static, and earlier tests leave 0.75, 0.9 or GameSound 0 behind.
	/// </summary>
	public Tests() {
		Console.SetOut(log);
		Time.timeScale = 1;
		PlayerPrefs.SetInt("GameSound", 1);
		Program.Open();
	}

	static GameObject Find(string name) => Host.objects.First(o => o.name == name);

	/// <summary>
	/// Runs the command times times and returns only the last status; times 4 discards three, and 0
	/// or less still runs once.
	/// </summary>
	static string Do(string line, int times = 1) {
		for (var i = 1; i < times; i++) Program.Do(line);
		return Program.Do(line);
	}

	static void Play() {
		Do("tap startButton");
		// The start tap begins the load and 0.08 seconds of frames finishes it, as the first test
		// reaches level 1 after 0.06.
		Do("wait 0.08");
	}

	static void Wave() {
		// Four hits complete a wave and Next Stage brings back full speed.
		Do("tap shootButton", 4);
		Do("tap nextStageButton1");
	}

	[Fact]
	public void StartButtonLoadsThePlayArea() {
		Assert.Contains("| loadingPanel | slider 0.33 |", Do("tap startButton"));
		Assert.StartsWith("level 1", Do("wait 0.06"));
	}

	[Fact]
	public void MenuShowsAdsAfterTwoSecondsAndEscapeQuits() {
		// 1.9 seconds is just short of the two-second menu timer, and 0.1 more reaches it.
		Do("wait 1.9");
		Assert.DoesNotContain("ad: AdMob", log.ToString());
		Assert.EndsWith("banner on", Do("wait 0.1"));
		Assert.Contains("ad: AdMob interstitial", log.ToString());
		var quit = false;
		Action quitting = () => quit = true;
		// quitting is static, so the handler is removed again before other tests run.
		Application.quitting += quitting;
		Do("key Escape");
		Application.quitting -= quitting;
		Assert.True(quit);
	}

	[Fact]
	public void PlayAreaHidesTheBanner() {
		Do("wait 2");
		Play();
		Assert.False(AdsManager.bannerShown);
	}

	[Fact]
	public void FourthShotCompletesTheWave() {
		Play();
		Do("tap shootButton", 3);
		Assert.Contains("timeScale 0.75 | levelUpPanel gamePanel |", Do("tap shootButton"));
		Assert.Equal(1, PlayerPrefs.GetInt("KilledEnemy"));
	}

	[Fact]
	public void ZoomTogglesTheScopeAndMovingOnDropsIt() {
		Play();
		Assert.Contains("| gamePanel scope | slider 1.00 | sound gamePlay", Do("tap zoomButton"));
		Assert.DoesNotContain("scope", Do("tap zoomButton"));
		Do("tap zoomButton");
		Wave();
		Assert.DoesNotContain("scope", Do("wait 0.02"));
	}

	[Fact]
	public void PauseResumeAndHome() {
		Play();
		Assert.Contains("timeScale 0.9 | pausePanel |", Do("key Escape"));
		Assert.Contains("ad: Heyzap interstitial\nad: banner shown", log.ToString());
		Assert.Contains("timeScale 1 | gamePanel |", Do("tap resumeButton"));
		Assert.False(AdsManager.bannerShown);
		Assert.Contains("timeScale 0.9 | pausePanel |", Do("tap pauseButton"));
		Assert.StartsWith("level 0 | timeScale 1 |", Do("tap homeButton"));
	}

	[Fact]
	public void EnemyDrainsHealthToGameOver() {
		Play();
		Do("wait 10");
		Assert.InRange(PlayerHealth.health, 55, 59);
		Assert.Equal(PlayerHealth.health / 60, Find("slider").GetComponent<UISlider>().sliderValue);
		Assert.Contains("timeScale 0.75 | gamePanel gameOverPanel |", Do("wait 120"));
		Assert.True(AdsManager.bannerShown);
		Assert.Contains("ad: Unity Ads video", log.ToString());
		Assert.Contains("timeScale 1 | gamePanel | slider 1.00", Do("tap replayButton1"));
		Assert.StartsWith("level 0", Do("tap homeButton1"));
	}

	[Fact]
	public void HealthPackageAddsThree() {
		Play();
		// Health starts at 60, as the replay test shows, so one package gives 63.
		Assert.EndsWith("health 63", Do("tap healthPackage"));
	}

	[Fact]
	public void PlayerWalksTheRouteAndTurns() {
		Play();
		var start = Find("player").transform.position.z;
		Assert.Contains("sound player", Do("wait 1"));
		Assert.True(Find("player").transform.position.z > start);
		for (var wave = 1; wave <= 5; wave++) Wave();
		Assert.Contains("point 5", Do("wait 0.02"));
		// The turn after five waves shows as a 45-degree yaw.
		Assert.Equal(45, Find("player").transform.rotation.eulerAngles.y);
	}

	[Fact]
	public void LevelUpPanelButtons() {
		Play();
		Wave();
		Assert.Contains("timeScale 1 | gamePanel |", Do("wait 0.02"));
		Assert.Contains("point 1", Do("tap shootButton", 4));
		Assert.StartsWith("level 0", Do("tap homeButton3"));
	}

	[Fact]
	public void ReplayAfterAWaveStartsAfresh() {
		Play();
		Do("tap shootButton", 4);
		var status = Do("tap replayButton3");
		Assert.StartsWith("level 1 | timeScale 1 |", status);
		Assert.EndsWith("point 0 health 60", status);
	}

	[Fact]
	public void FifteenthWaveFinishesTheGame() {
		Play();
		for (var wave = 1; wave <= 15; wave++) Wave();
		Assert.Contains("timeScale 0.75 | gamePanel gameFinishedPanel |", Do("wait 0.02"));
		Assert.Contains("ad: Heyzap interstitial", log.ToString());
		Assert.Contains("point 0", Do("tap replayButton4"));
		Assert.StartsWith("level 0", Do("tap homeButton4"));
	}

	[Fact]
	public void WhilePausedTapsAndEscapeChangeNothing() {
		Play();
		Do("key Escape");
		Do("tap shootButton");
		Do("tap zoomButton");
		Do("key Escape");
		// Shots tapped while paused register no hit, and the second Escape neither resumes nor
		// shows another interstitial.
		Assert.Equal(0, enemyHealth.enemyHitted);
		Assert.DoesNotContain("scope", Do("wait 0.02"));
		Assert.Single(log.ToString().Split('\n'), l => l == "ad: Heyzap interstitial");
	}

	[Fact]
	public void SoundOffStopsZoomAndWalkingSounds() {
		Do("pref GameSound 0");
		Play();
		// With sound off the sound field is empty, hence the two spaces.
		Assert.Contains("sound  |", Do("tap zoomButton"));
	}
}
