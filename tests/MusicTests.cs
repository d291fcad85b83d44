/*
 * Checks the music player across scene loads: its track loops, a second load keeps a single
 * player, an index past the end wraps to the title track, stopping resets the index, and the stage
 * track comes back after a jingle.
 */
using UnityEngine;
using Xunit;

public class MusicTests : Play
{
	[Fact]
	public void MusicLoopsItsTrackAndOnePlayerSurvivesSceneLoads()
	{
		Engine.Load(0);
		Step();
		BGMPlayer music = Music();
		music.LetsPlay();
		// bgm0-title is heard twice within 4.1 s, so the track starts again after it ends.
		Run(4.1f);
		Assert.Equal(2, Heard("bgm0-title"));
		Engine.Load(0);
		Step();
		Assert.Same(music, Assert.Single((BGMPlayer[])Object.FindObjectsOfType(typeof(BGMPlayer))));
	}

	[Fact]
	public void AnIndexPastTheEndWrapsAndStopResetsToTheFirstTrack()
	{
		Engine.Load(0);
		Step();
		Music().playIndex = 9;
		Music().LetsPlay();
		Step();
		Assert.Equal("bgm0-title", Music().audio.clip.name);
		Music().playIndex = 2;
		Music().StopBGM();
		Run(4.1f);
		Assert.False(Music().audio.isPlaying);
		Assert.Equal(0, Music().playIndex);
	}

	[Fact]
	public void StageSavesItsTrackAndAJinglePlaysOnceBeforeIt()
	{
		Stage();
		Step();
		Assert.Equal(1, Music().playIndexBack);
		Get<GameManager>().PowerUp();
		Step();
		Assert.Equal("bgm5-powerup", Music().audio.clip.name);
		Run(2.1f);
		Assert.Equal("bgm1-stage", Music().audio.clip.name);
		Assert.Equal(1, Heard("bgm5-powerup"));
	}
}
