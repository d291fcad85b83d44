/*
 * Drives the stage scene frame by frame to check the player ship. It covers the intro banner
 * fading before shooting is enabled, dragging with a finger offset inside a clamped field, the
 * half-second fire timer, the volley for each level, and the pause toggle that freezes time, music
 * and dragging. Static PCInfo fields such as isClear and lv are set directly to reach states that
 * play would take long to produce.
 */
using UnityEngine;
using Xunit;

public class ShipTests : Play
{
	[Fact]
	public void StageIntroFadesTheBannerThenLetsTheShipShootAndShowsInfo()
	{
		// At 5 seconds the banner is mid-fade and shooting is still off. By 6.2 seconds the banner
		// is hidden, shooting is on, and AtkStarter and Info exist.
		GameObject ship = Stage(false);
		Assert.Equal(320, Screen.width);
		GameObject banner = GameObject.Find("StageNum");
		Run(5);
		float alpha = banner.renderer.material.color.a;
		Assert.InRange(alpha, 0.1f, 0.9f);
		Assert.False(ship.GetComponent<PCShoot>().isEnableToShoot);
		Run(1.2f);
		Assert.NotNull(GameObject.Find("AtkStarter"));
		Assert.False(banner.activeSelf);
		Assert.True(ship.GetComponent<PCShoot>().isEnableToShoot);
		Assert.NotNull(GameObject.Find("Info"));
	}

	[Fact]
	public void ShipFollowsTheFingerWithItsOffsetWithinTheField()
	{
		GameObject ship = Stage();
		Step();
		// Pressing at the ship's screen point and moving 32 pixels right puts it near x 0.853, so
		// the ship keeps its offset from the finger rather than jumping to it.
		Engine.Press(160, 127.5f);
		Step();
		Engine.Move(192, 127.5f);
		Step();
		Assert.Equal(0.853f, ship.transform.position.x, 2);
		Engine.Release();
		// A fresh press elsewhere leaves the ship where it was. Moving the finger far past the
		// edge then clamps the ship to (3.84, 5.9).
		Engine.Press(100, 300);
		Step();
		Assert.Equal(0.853f, ship.transform.position.x, 2);
		Engine.Move(420, 900);
		Step();
		Assert.Equal(new Vector3(3.84f, 5.9f, 0), ship.transform.position);
	}

	[Fact]
	public void NoDragWhilePausedOrClearing()
	{
		GameObject ship = Stage();
		Step();
		ship.SendMessage("Pause");
		Engine.Press(160, 127.5f);
		Step();
		Engine.Move(260, 127.5f);
		Step();
		Assert.Equal(0, ship.transform.position.x);
		ship.SendMessage("UnPause");
		// With isClear set the ship still does not follow the finger and stays above y = -3.
		PCInfo.isClear = true;
		Step();
		Assert.Equal(0, ship.transform.position.x);
		Assert.True(ship.transform.position.y > -3);
	}

	[Fact]
	public void ShipFiresEachHalfSecondOnlyWhenAllowedAndTheTopWallTakesTheBullets()
	{
		GameObject ship = Stage();
		// No bullet appears before StartShoot. After it, one bullet has passed y = -2 within half
		// a second, and 1.6 seconds into shooting only two remain active, so earlier ones are no
		// longer counted.
		Run(0.6f);
		Assert.Equal(0, Active("Bullet1(Clone)"));
		ship.GetComponent<PCShoot>().StartShoot();
		Run(0.5f);
		Assert.True(GameObject.Find("Bullet1(Clone)").transform.position.y > -2);
		Run(1.1f);
		Assert.Equal(2, Active("Bullet1(Clone)"));
	}

	[Theory]
	[InlineData(1, 1, 0)]
	[InlineData(2, 2, 0)]
	[InlineData(3, 3, 0)]
	[InlineData(4, 4, 0)]
	[InlineData(5, 0, 4)]
	public void EachLevelFiresItsVolley(int lv, int first, int second)
	{
		GameObject ship = Stage();
		PCInfo.lv = lv;
		// Levels 1 to 4 fire as many Bullet1 as the level number. Level 5 switches to four Bullet2
		// and no Bullet1.
		ship.GetComponent<PCShoot>().time = 2;
		ship.GetComponent<PCShoot>().StartShoot();
		Run(0.7f);
		Assert.Equal(first, Active("Bullet1(Clone)"));
		Assert.Equal(second, Active("Bullet2(Clone)"));
	}

	[Fact]
	public void PauseStopsTimeAndMusicAndPlayBringsThemBack()
	{
		GameObject ship = Stage();
		Run(0.5f);
		// The tap at this point sets timeScale to 0, swaps the pause button for the pause text,
		// stops the music and plays one pause sound. A drag in this state leaves the ship at x 0,
		// and a second tap restores all of it with the stage music.
		Tap(3.6f, 5.9f);
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(GameObject.Find("PauseText"));
		Assert.Null(GameObject.Find("PauseButton"));
		Assert.False(Music().audio.isPlaying);
		Assert.Equal(1, Heard("pause"));
		Engine.Press(160, 127.5f);
		Step();
		Engine.Move(260, 127.5f);
		Step();
		Engine.Release();
		Assert.Equal(0, ship.transform.position.x);
		Tap(3.6f, 5.9f);
		Step();
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("PauseText"));
		Assert.NotNull(GameObject.Find("PauseButton"));
		Assert.Equal("bgm1-stage", Music().audio.clip.name);
		Assert.True(Music().audio.isPlaying);
	}

	[Fact]
	public void TapsOnPauseDoNothingDuringAClear()
	{
		Stage();
		Step();
		// During a clear the pause tap is ignored and timeScale stays 1.
		PCInfo.isClear = true;
		Tap(3.6f, 5.9f);
		Assert.Equal(1, Time.timeScale);
	}
}
