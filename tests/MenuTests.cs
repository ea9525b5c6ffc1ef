/*
 * Checks the menu scenes: theme buttons, level selection buttons and pages, the unlock-all
 * purchase, screen scaling of textures, the complete and failed result pages, and the sound
 * toggle. Each test opens a scene with Host.Start, taps named buttons or screen points, and reads
 * the loaded scene name, PlayerPrefs, Host.Status text or the service records left behind.
 * LevelSelectionTests and ResultTests both rely on the UnlockTheme1 count: it decides which level
 * buttons open, which page shows first and which achievement is given.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
	[Fact]
	public void ThemeButtonsOpenTheirLevelSelectionAndBackOpensMainMenu()
	{
		Host.Start("ThemeSelection");
		Host.Do("tap Theme2");
		Assert.Equal("LevelSelection2", Application.loadedLevelName);
		Host.Do("load ThemeSelection");
		Host.Do("tap Back");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}

public class LevelSelectionTests
{
	/// <summary>
	/// Compares the textures that buttons show, which tells open level buttons from locked ones.
	/// </summary>
	static Texture TextureOf(string button) { return GameObject.Find(button).GetComponent<GUITexture>().texture; }

	[Fact]
	public void AnOpenLevelLoadsOnceAndALockedOneDoesNothing()
	{
		Host.Start("LevelSelection1");
		// With one level unlocked, button 1 has its own texture, while buttons 2 and 20 share the
		// locked texture.
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockTheme1"));
		Assert.NotSame(TextureOf("Button1"), TextureOf("Button2"));
		Assert.Same(TextureOf("Button2"), TextureOf("Button20"));
		// A locked button loads nothing, so the scene stays on LevelSelection1.
		Host.Do("tap Button2");
		Host.Do("wait 1");
		Assert.Equal("LevelSelection1", Application.loadedLevelName);
		PlayerPrefs.SetInt("UnlockTheme1", 3);
		Host.Do("load LevelSelection1");
		// The first open button tapped shows the loading texture; the later tap on button 2 does
		// not change where play goes, so Level3 loads.
		Host.Do("tap Button3");
		Assert.True(GameObject.Find("loading").GetComponent<GUITexture>().enabled);
		Host.Do("tap Button2");
		Host.Do("wait 1");
		Assert.Equal("Level3", Application.loadedLevelName);
	}

	[Fact]
	public void ArrowsSwitchPagesAndBackOrEscapeOpensMainMenu()
	{
		Host.Start("LevelSelection1");
		Assert.Equal(0, GameObject.Find("set1").transform.position.x);
		Host.Do("tap rightarrow");
		Host.Do("wait 0.5");
		Assert.Equal(0, GameObject.Find("set2").transform.position.x);
		// Moving right puts set2 at x 0 and slides set1 out to x 10; the left arrow brings set1
		// back.
		Assert.Equal(10, GameObject.Find("set1").transform.position.x);
		Host.Do("tap leftarrow");
		Host.Do("wait 0.5");
		Assert.Equal(0, GameObject.Find("set1").transform.position.x);
		Host.Do("tap Back");
		Host.Do("wait 1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// With 11 levels unlocked, the page opens with set2 already at x 0 instead of set1.
		PlayerPrefs.SetInt("UnlockTheme1", 11);
		Host.Do("load LevelSelection1");
		Assert.Equal(0, GameObject.Find("set2").transform.position.x);
		Host.Do("key Escape");
		Host.Do("wait 1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void UnlockAllAsksBillingAndUnpaidUnlocksNothingAndHidesAtTwenty()
	{
		Host.Start("LevelSelection1");
		Host.Do("tap unlockall");
		// Unlock all asks billing for exactly one product, allSkus[1]; with no purchase finished
		// the unlock count stays 1.
		Assert.Equal(new[] { InAppPurchaseManager.allSkus[1] }, GoogleIAB.asked);
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockTheme1"));
		// Once 20 levels are unlocked, the unlock-all button is gone when the page reloads.
		PlayerPrefs.SetInt("UnlockTheme1", 20);
		Host.Do("load LevelSelection1");
		Assert.False(GameObject.Find("unlockall"));
	}

	[Fact]
	public void TheOtherThemesOpenTheirOwnLevelsAndGoBackToThemeSelection()
	{
		Host.Start("LevelSelection3");
		Host.Do("tap Button2");
		Host.Do("wait 1");
		// Button 2 on theme 3 is still locked, so the page stays put.
		Assert.Equal("LevelSelection3", Application.loadedLevelName);
		Host.Do("load LevelSelection3");
		Host.Do("tap Button8");
		Host.Do("wait 1");
		// Theme buttons map to levels with an offset: theme 3 button 8 is Level24 (8 + 16), and
		// theme 2 button 1 is Level9 (1 + 8).
		Assert.Equal("Level24", Application.loadedLevelName);
		Host.Start("LevelSelection2");
		Host.Do("tap Button1");
		Host.Do("wait 1");
		Assert.Equal("Level9", Application.loadedLevelName);
		foreach (string page in new[] { "LevelSelection2", "LevelSelection3" })
		{
			Host.Start(page);
			Host.Do("tap Back");
			Assert.Equal("ThemeSelection", Application.loadedLevelName);
		}
	}

	[Theory]
	[InlineData("MainMenu", "Soundbg", 157 / 1280f, 55 / 800f)]
	[InlineData("ThemeSelection", "BG", 1, 1)]
	[InlineData("LevelSelection1", "BG", 1, 1)]
	[InlineData("LevelSelection2", "BG", 1, 1)]
	[InlineData("LevelSelection3", "BG", 1, 1)]
	[InlineData("Level1", "touchpad", 700 / 1280f, 1)]
	[InlineData("LevelComplete", "Bg", 1, 1)]
	[InlineData("LevelFailedd", "bg", 1, 1)]
	public void EachPageSizesItsTexturesOnceForTheScreen(string scene, string texture, float width, float height)
	{
		// The screen size changes only after MainMenu has started, so the loaded scene scales to
		// 1920x1200. The expected size is the fraction times the screen, for example Soundbg
		// 157/1280 × 1920 = 235.5 wide and 55/800 × 1200 = 82.5 high. A second scaling pass would
		// double these.
		Host.Start("MainMenu");
		Screen.width = 1920;
		Screen.height = 1200;
		Host.Do("load " + scene);
		Rect size = GameObject.Find(texture).GetComponent<GUITexture>().pixelInset;
		Assert.Equal(1920 * width, size.width, 2);
		Assert.Equal(1200 * height, size.height, 2);
	}

	[Fact]
	public void LevelSelectionStoresTheFirstLevelAndRescalesItsTextures()
	{
		Host.Start("MainMenu");
		Screen.width = 2560;
		// The page keeps 1280x800 as its reference size while Screen.width is 2560, so horizontal
		// values scale by 2.
		LevelSelection page = new GameObject("LevelSelection").AddComponent<LevelSelection>();
		page.ScreenWidth = 1280;
		page.ScreenHeight = 800;
		GUITexture button = page.gameObject.AddComponent<GUITexture>();
		button.pixelInset = new Rect(100, 200, 300, 400);
		Engine.Frame();
		// With no stored value, the page stores 1 under UnlockedLevels and reads its level from
		// there.
		Assert.Equal(1, LevelSelection.level);
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevels"));
		// x goes from 100 to 200 and width from 300 to 600; height stays 400 because the vertical
		// factor is 1 here.
		Assert.Equal(200, button.pixelInset.x, 2);
		Assert.Equal(600, button.pixelInset.width, 2);
		Assert.Equal(400, button.pixelInset.height, 2);
		// A stored 4 is read back by a new page instead of being reset to 1.
		PlayerPrefs.SetInt("UnlockedLevels", 4);
		new GameObject("LevelSelection").AddComponent<LevelSelection>();
		Engine.Frame();
		Assert.Equal(4, LevelSelection.level);
	}
}

public class ResultTests
{
	/// <summary>What the action printed.</summary>
	public static string Printed(System.Action action)
	{
		System.IO.TextWriter standard = System.Console.Out;
		System.IO.StringWriter printed = new System.IO.StringWriter();
		// Console output goes to the buffer while the action runs; finally puts the standard
		// writer back even if the action throws.
		System.Console.SetOut(printed);
		try { action(); }
		finally { System.Console.SetOut(standard); }
		return printed.ToString();
	}

	[Fact]
	public void LevelCompleteAddsTheScoreSubmitsItAndUnlocksTheAchievementASecondLater()
	{
		Host.Start("MainMenu");
		GameManager.score = 40;
		PlayerPrefs.SetInt("TotalScore", 100);
		PlayerPrefs.SetInt("UnlockTheme1", 7);
		Host.Do("load LevelComplete");
		// The run score of 40 is added to the stored total of 100, and 140 is both shown and sent
		// to the leaderboard.
		Assert.Equal("LevelComplete: ScoreText=40, TotalScoreText=140", Host.Status());
		Assert.Equal(140, Prime31.PlayGameServices.scores[GSConfig.LeaderBoardID]);
		Assert.Empty(Prime31.PlayGameServices.achievements);
		// The achievement comes a second after the page loads: 7 unlocked levels gives ACH_2, and
		// the interstitial follows one second later.
		Host.Do("wait 1");
		Assert.Equal(new[] { GSConfig.ACH_2 }, Prime31.PlayGameServices.achievements);
		Assert.Equal(0, Chartboost.interstitialsShown);
		Host.Do("wait 1");
		Assert.Equal(1, Chartboost.interstitialsShown);
		// MoreGames prints a store search request instead of opening a page.
		Assert.Contains("market://search", Printed(() => Host.Do("tap MoreGames")));
		// The Facebook share posts text that contains the run score.
		Host.Do("send levelComplete FaceBookShare");
		Assert.Contains("40", Facebook.Unity.FB.posts[0]);
		Host.Do("tap Next");
		Host.Do("wait 1");
		Assert.Equal("LevelSelection1", Application.loadedLevelName);
	}

	[Fact]
	public void LevelCompleteButtonsAnswerOnlyWhileItsHudShowsAndEscapeGoesOn()
	{
		Host.Start("LevelComplete");
		// With the HUD hidden, a tap on the page does nothing, but Escape still goes on to
		// LevelSelection1.
		GameObject.Find("HUD").SetActive(false);
		Host.Do("tap 900 200");
		Host.Do("wait 1");
		Assert.Equal("LevelComplete", Application.loadedLevelName);
		Host.Do("key Escape");
		Host.Do("wait 1");
		Assert.Equal("LevelSelection1", Application.loadedLevelName);
		Host.Do("load LevelComplete");
		Host.Do("tap Home");
		Host.Do("wait 1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(3, 0)]
	[InlineData(7, 1)]
	[InlineData(12, 2)]
	[InlineData(16, 3)]
	[InlineData(20, 4)]
	public void EachUnlockCountHasItsAchievement(int unlocked, int achievement)
	{
		Host.Start("MainMenu");
		PlayerPrefs.SetInt("UnlockTheme1", unlocked);
		// Unlock counts 3, 7, 12, 16 and 20 each give one achievement, in order from ACH_1 to
		// ACH_5.
		GSConfig.CheckAchievments();
		Assert.Equal(new[] { new[] { GSConfig.ACH_1, GSConfig.ACH_2, GSConfig.ACH_3, GSConfig.ACH_4, GSConfig.ACH_5 }[achievement] }, Prime31.PlayGameServices.achievements);
	}

	[Fact]
	public void LevelFailedShowsTheScoresAndRetriesTheSelectedLevel()
	{
		Host.Start("MainMenu");
		GameManager.score = 20;
		PlayerPrefs.SetInt("TotalScore", 100);
		SelectLevel.levelnum = 5;
		Host.Do("load LevelFailedd");
		// The failed page shows the run score but does not add it: the total stays 100.
		Assert.Equal("LevelFailedd: ScoreText=20, TotalScoreText=100", Host.Status());
		Host.Do("wait 2");
		Assert.Equal(1, Chartboost.interstitialsShown);
		// Retry loads "Level" plus SelectLevel.levelnum, so it loads Level5 here.
		Host.Do("tap Retry");
		Host.Do("wait 1");
		Assert.Equal("Level5", Application.loadedLevelName);
		Host.Start("LevelFailedd");
		// Home loads MainMenu at once, with no wait.
		Host.Do("tap Home");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Host.Do("load LevelFailedd");
		Host.Do("key Escape");
		Host.Do("wait 1");
		Assert.Equal("LevelSelection1", Application.loadedLevelName);
	}

	[Fact]
	public void TheSoundButtonsPauseAndResumeAllAudioAndSwapPlaces()
	{
		Host.Start("MainMenu");
		Transform on = GameObject.Find("SoundON").transform, off = GameObject.Find("SoundOFF").transform;
		float onY = on.position.y, offY = off.position.y;
		// Muting pauses every AudioListener and moves SoundON up by 0.725 and SoundOFF down by the
		// same amount; the off button reverses both.
		Host.Do("tap SoundON");
		Assert.True(AudioListener.pause);
		Assert.Equal(onY + 0.725f, on.position.y, 3);
		Assert.Equal(offY - 0.725f, off.position.y, 3);
		Host.Do("tap SoundOFF");
		Assert.False(AudioListener.pause);
		Assert.Equal(onY, on.position.y, 3);
	}
}
