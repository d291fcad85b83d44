/*
 * Loads the title and game-over scenes through the test engine and checks taps, timings and the
 * resets of the static PCInfo fields. Scene 1 is replaced by a counter, so stage loads are counted
 * without running the stage.
 */
using UnityEngine;
using Xunit;

public class TitleTests : Play
{
	[Fact]
	public void TapStartsMusicBlinksAndLoadsTheStageOnceAfterOneAndAHalfSeconds()
	{
		PCInfo.score = 70;
		PCInfo.lives = 1;
		int loads = 0;
		// Loading the title resets score to 0 and lives to 3. After a tap the start text is black
		// at 0.25 s and white at 0.35 s. At 1.45 s nothing has loaded and at 1.55 s level 1 is
		// current. The second tap still leaves exactly one load.
		Engine.scenes[1] = () => loads++;
		Engine.Load(0);
		Assert.Equal(0, PCInfo.score);
		Assert.Equal(3, PCInfo.lives);
		GUIText start = GameObject.Find("StartText").GetComponent<GUIText>();
		Tap(0, 0);
		Assert.Equal(1, Heard("bgm0-title"));
		Run(0.25f);
		Assert.Equal(Color.black, start.material.color);
		Run(0.1f);
		Assert.Equal(Color.white, start.material.color);
		Tap(0, 0);
		Run(1.1f);
		Assert.Equal(0, loads);
		Run(0.1f);
		Assert.Equal(1, Application.loadedLevel);
		Run(1);
		Assert.Equal(1, loads);
	}

	[Fact]
	public void StoreButtonsOpenTheirAddresses()
	{
		Engine.Load(0);
		// The left and right buttons below the field each log one OpenURL call to their store.
		Tap(-2, -5);
		Assert.Contains(Engine.log, l => l.StartsWith("OpenURL: https://play.google.com/"));
		Tap(2, -5);
		Assert.Contains(Engine.log, l => l.StartsWith("OpenURL: https://itunes.apple.com/"));
	}

	[Fact]
	public void GameOverShowsTheScoreThenTakesATapAfterFiveSecondsBackToTheTitle()
	{
		Engine.Load(0);
		Step();
		Music().LetsPlay();
		Step();
		PCInfo.score = 1234;
		PCInfo.lives = 0;
		PCInfo.lv = 5;
		Engine.Load(2);
		Run(1);
		Assert.Equal("1234", GameObject.Find("MyScore").GetComponent<GUIText>().text);
		Assert.False(Music().audio.isPlaying);
		// This tap comes one second in and is ignored. At 5.1 seconds the game-over scene is still
		// current and shows its return label.
		Tap(0, 0);
		Run(4.1f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("GotoTitleLabel"));
		GUIText start = GameObject.Find("StartText").GetComponent<GUIText>();
		Assert.Equal(Color.white, start.material.color);
		Run(0.8f);
		Assert.Equal(Color.black, start.material.color);
		// After the blink, a tap returns to the title, which resets score, lives and lv to 0, 3
		// and 1.
		Tap(0, 0);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(new[] { 0, 3, 1 }, new[] { PCInfo.score, PCInfo.lives, PCInfo.lv });
	}
}
