/*
 * Drives Level1 through Host's scripted taps, drags, key presses and waits, then reads engine
 * state to check scoring, view turning, bonus pickups, failure, the pause page and how bottle
 * sounds pick an audio source. Every gameplay test but the last enters through Play, so each one
 * begins with the objective popup closed and time running. The tests share static state such as
 * GameManager.score, SelectLevel.levelnum, Time.timeScale and PlayerPrefs, and the asserted
 * numbers depend on each earlier step in the same test.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>Level 1 with its objective popup closed.</summary>
	public static GameManager Play()
	{
		// The one-second wait lets the objective popup come up; a timeScale of 0 shows it froze
		// play, and closing it must bring the scale back to 1.
		Host.Start("Level1");
		Host.Do("wait 1");
		Assert.Equal(0, Time.timeScale);
		Host.Do("tap close");
		Assert.Equal(1, Time.timeScale);
		return GameManager.instance;
	}

	[Fact]
	public void AHitScoresAndTheLastTargetCompletesTheNewestLevel()
	{
		GameManager game = Play();
		AudioSource gun = SoundController.Static.GetComponent<AudioSource>();
		Host.Do("tap shoot-button");
		Assert.Same(SoundController.Static.GunShoot, gun.lastPlayed);
		// Clearing lastPlayed makes any later shot visible, so the check below proves that a touch
		// held still on the button does not fire a second time.
		gun.lastPlayed = null;
		Input.AddTouch(TouchPhase.Stationary, GameObject.Find("shoot-button").GetComponent<GUITexture>().GetScreenRect().center, new Vector2(0, 0));
		Engine.Frame();
		Assert.Null(gun.lastPlayed);
		Host.Do("wait 0.2");
		// One hit on the green bottle gives 10 points, leaves five targets and five bullets, and
		// swaps the bottle for its effect while the gun plays its shoot animation.
		Assert.Equal(10, GameManager.score);
		Assert.Equal(5, game.Tgcount);
		Assert.Equal(5, game.btscount);
		Assert.True(GameObject.Find("GreenEffect(Clone)"));
		Assert.False(GameObject.Find("bottleGreen"));
		Assert.True(GameObject.Find("gun").GetComponent<Animation>().IsPlaying("shoot"));
		// With level 1 selected, one level unlocked and one target left, the next hit finishes the
		// newest unlocked level, so the unlock count must rise from 1 to 2.
		SelectLevel.levelnum = 1;
		PlayerPrefs.SetInt("UnlockTheme1", 1);
		game.Tgcount = 1;
		Host.Do("drag -50 0");
		Host.Do("tap shoot-button");
		Host.Do("wait 1");
		Assert.Equal("LevelComplete", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockTheme1"));
	}

	[Fact]
	public void TheDragTurnsTheViewWithinItsLimits()
	{
		Play();
		Transform view = GameObject.Find("Main Camera").transform;
		Host.Do("drag 50 -25");
		// The view turns 0.2 degrees per pixel and vertical drag is inverted: 50 px gives yaw 10,
		// and -25 px gives pitch 5.
		Assert.Equal(10, view.eulerAngles.y, 2);
		Assert.Equal(5, view.eulerAngles.x, 2);
		Host.Do("drag 1000 0");
		// A 1000 px drag adds 200 degrees of yaw (10 to 210), so yaw is not held at a bound here.
		Assert.Equal(210, view.eulerAngles.y, 2);
		Host.Do("drag 0 1000");
		// A 1000 px downward drag would take pitch 200 degrees below 5; it stops at -85, which
		// eulerAngles reports as 275.
		Assert.Equal(360 - 85, view.eulerAngles.x, 2);
	}

	[Fact]
	public void TheSpecialBottleGivesBonusBulletsAndTimeAndTheBoxOnlyBullets()
	{
		GameManager game = Play();
		Host.Do("drag 150 0");
		Host.Do("tap shoot-button");
		Host.Do("wait 0.2");
		// The special bottle gives 30 points and seven bullets instead of five, and it raises the
		// timer into the asserted range.
		Assert.Equal(30, GameManager.score);
		Assert.Equal(5, game.Tgcount);
		Assert.Equal(7, game.btscount);
		Assert.InRange(game.time, 60 * 60 + 400, 60 * 60 + 500);
		Host.Do("drag 50 0");
		Host.Do("tap shoot-button");
		Host.Do("wait 0.2");
		// The box leaves the score and the target count as they were, adds one bullet (7 to 8) and
		// is destroyed.
		Assert.Equal(30, GameManager.score);
		Assert.Equal(5, game.Tgcount);
		Assert.Equal(8, game.btscount);
		Assert.False(GameObject.Find("Box"));
	}

	[Fact]
	public void OutOfBulletsOrOutOfTimeFailsTheLevel()
	{
		Play();
		Host.Do("drag -150 0");
		// With the view turned away from the targets, six shots only use up bullets, which fails
		// the level.
		for (int i = 0; i < 6; i++) Host.Do("tap shoot-button");
		Host.Do("wait 1");
		Assert.Equal("LevelFailedd", Application.loadedLevelName);
		Play();
		// After 59 seconds the level is still running; two more seconds pass the limit and load
		// the failed scene.
		Host.Do("wait 59");
		Assert.Equal("Level1", Application.loadedLevelName);
		Host.Do("wait 2");
		Assert.Equal("LevelFailedd", Application.loadedLevelName);
	}

	[Fact]
	public void PauseStopsTimeUntilResumeAndItsPageRestartsOrGoesHome()
	{
		Play();
		Transform page = GameObject.Find("Pausepage").transform;
		Vector2 pauseButton = GameObject.Find("Pausebutton").GetComponent<GUITexture>().GetScreenRect().center;
		Host.Do("tap Pausebutton");
		Assert.Equal(0, Time.timeScale);
		Assert.False(GameObject.Find("HUD"));
		// A tap where the hidden pause button stood leaves the shown page in place.
		Input.Tap(pauseButton.x, pauseButton.y);
		Engine.Frame();
		Assert.Equal(0, page.position.y, 3);
		Host.Do("tap Resume");
		Host.Do("wait 1");
		Assert.Equal(1, Time.timeScale);
		Assert.True(GameObject.Find("HUD"));
		Host.Do("key Escape");
		Host.Do("key Escape");
		Host.Do("wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, page.position.y, 3);
		Host.Do("tap Restart");
		Host.Do("wait 1");
		// Restart reloads the level, so the objective popup shows again and must be closed before
		// pausing.
		Assert.True(GameObject.Find("PopUp1"));
		Host.Do("wait 1");
		Host.Do("tap close");
		Host.Do("tap Pausebutton");
		Host.Do("tap pausehome");
		Host.Do("wait 1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// Closed before the level freezes: Escape only lets time run; the pause page still comes down in place.
		Host.Start("Level1");
		Host.Do("tap close");
		Host.Do("wait 1");
		Host.Do("key Escape");
		Host.Do("wait 1");
		Assert.Equal(1, Time.timeScale);
		Host.Do("tap Pausebutton");
		Assert.Equal(0, GameObject.Find("Pausepage").transform.position.y, 3);
	}

	[Fact]
	public void BottleSoundsTakeTheSecondSourceOnlyWhileTheFirstPlays()
	{
		Host.Start("Level1");
		SoundController sound = SoundController.Static;
		// The first call plays on source 0 and leaves source 1 untouched.
		sound.Playbottleshoot();
		Assert.Same(sound.BottleShoot, sound.audioSources[0].lastPlayed);
		Assert.Null(sound.audioSources[1].lastPlayed);
		// While source 0 is still playing, the second call moves to source 1.
		sound.Playbottleshoot();
		Assert.Same(sound.BottleShoot, sound.audioSources[1].lastPlayed);
		// Click and gun sounds go to the controller's own AudioSource, not to the bottle sources.
		sound.PlayClickSound();
		Assert.Same(sound.clickSound, sound.GetComponent<AudioSource>().lastPlayed);
		sound.playgunshot();
		Assert.Same(sound.GunShoot, sound.GetComponent<AudioSource>().lastPlayed);
		// After a second the first source is free again, so the next bottle sound leaves source 1
		// unused.
		Host.Do("wait 1");
		sound.audioSources[1].lastPlayed = null;
		sound.Playbottleshoot();
		Assert.Null(sound.audioSources[1].lastPlayed);
	}
}
