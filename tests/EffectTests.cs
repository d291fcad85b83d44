/*
 * Checks three effects, on bare objects or on a quiet stage: a sprite sheet that steps over time
 * while spinning, two backgrounds that scroll down and wrap above each other, and a pooled effect
 * that goes back after its lifeTime, with a bone sound replayed after each enable.
 */
using UnityEngine;
using Xunit;

public class EffectTests : Play
{
	[Fact]
	public void EffectsStepTheSheetAndSpin()
	{
		GameObject fx = Scenes.Obj("Fx");
		fx.Add<Renderer>();
		fx.Add<AnimateSprite>(a => a.totalCells = 8);
		fx.Add<Spin>(s => s.speed = 90);
		Scenes.Wake();
		// At 0.68 s the sheet shows the cell at offset (0.5, 0.5), and each cell is a quarter of
		// the texture on both axes.
		Run(0.68f);
		Assert.Equal(new Vector2(0.5f, 0.5f), fx.renderer.material.GetTextureOffset("_MainTex"));
		Assert.Equal(new Vector2(0.25f, 0.25f), fx.renderer.material.GetTextureScale("_MainTex"));
		// 0.68 + 0.32 = 1 s at 90 degrees a second is a quarter turn about z, which takes up (0,
		// 1, 0) to (-1, 0, 0).
		Run(0.32f);
		Assert.InRange((fx.transform.rotation * Vector3.up - new Vector3(-1, 0, 0)).magnitude, 0, 0.01f);
	}

	[Fact]
	public void TheStageBackgroundsScrollDownAndWrapOnTopOfEachOther()
	{
		Stage();
		GameObject bg1 = GameObject.Find("BG1"), bg2 = GameObject.Find("BG2");
		bg1.GetComponent<BGScorll>().zPos = 2;
		Run(1);
		Assert.InRange(bg1.transform.position.y, -0.31f, -0.29f);
		Assert.InRange(bg2.transform.position.y, 12.69f, 12.71f);
		// By 43.4 s the first background is near 13 again, so it has wrapped above the second
		// instead of going on down, and it keeps zPos as its z.
		Run(42.4f);
		Assert.InRange(bg1.transform.position.y, 12.9f, 13);
		Assert.Equal(2, bg1.transform.position.z);
		Assert.InRange(bg2.transform.position.y, -0.1f, 0);
	}

	[Fact]
	public void AnEffectGoesBackOnceAfterItsLifeTimeAndBoneSfxPlaysAfterEachEnable()
	{
		GameObject prefab = Prefab("Fx");
		prefab.Add<FXDestroyer>(f => { f.poolName = "Fx"; f.lifeTime = 0.5f; });
		ResourcePool pool = Pool(1, prefab);
		GameObject bone = Scenes.Obj("Bone");
		bone.Add<AudioSource>();
		bone.Add<BoneSFX>(b => b.combine = new AudioClip("combine", 0.5f));
		Scenes.Wake();
		Transform at = Scenes.Obj("At").transform;
		GameObject fx = pool.GetFromFreeList("Fx", at);
		// The effect is returned at 0.2 s and taken again at once. It is still on 0.4 s after the
		// second take, which is past 0.5 s from the first, and goes off by 0.6 s after it, so its
		// life counts from the latest take.
		Run(0.2f);
		pool.SetToFreeList("Fx", fx);
		Assert.Same(fx, pool.GetFromFreeList("Fx", at));
		Run(0.4f);
		Assert.True(fx.activeSelf);
		Run(0.2f);
		Assert.False(fx.activeSelf);
		// combine is first heard between 1.4 and 1.5 s after Wake, and heard again within 1.6 s
		// after the bone is turned off and on.
		Run(0.6f);
		Assert.Equal(0, Heard("combine"));
		Run(0.1f);
		Assert.Equal(1, Heard("combine"));
		bone.SetActive(false);
		bone.SetActive(true);
		Run(1.6f);
		Assert.Equal(2, Heard("combine"));
	}
}
