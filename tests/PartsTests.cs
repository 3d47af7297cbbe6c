using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Stage parts as she meets them in stage mode, and every part type through an editor save and load.
/// </summary>
public class PartsTests
{
	// Stage mode from the title with every stage open (as saved by StageIO), then the stage's button.
	static GameObject Stage(int act, int stage)
	{
		TestGame.Start();
		for (int a = 1; a <= 4; a++) PreviewLabs.PlayerPrefs.SetString("stageFlag0" + a, "111111111111");
		PreviewLabs.PlayerPrefs.Flush();
		TestGame.Start(true);
		TestGame.Run("click 320 110", "frames 10", "click 320 730", "frames 10");
		for (int a = 1; a < act; a++) TestGame.Run("click 546 774", "frames 2");
		TestGame.Run(TestGame.StageButton(stage), "frames 2");
		return Scene.Find("/StageGenerator/StageGenerator/Stage");
	}

	static GameObject Player { get { return Scene.Find("/Player"); } }

	// Moves a part of the running stage to (x, y), next to or onto her.
	static T Put<T>(GameObject stage, string name, float x, float y) where T : Component
	{
		GameObject part = stage.transform.Find(name).gameObject;
		part.transform.position = new Vector3(x, y, 0);
		return part.GetComponent<T>();
	}

	[Fact]
	public void InvisibleFloorVanishingUnderHerGrabLetsHerGoAndComesBack()
	{
		GameObject stage = Stage(2, 3);
		// WaitingTime 2 and OnTime 3: shown for 5 s; then hidden for OffTime 2. It is put beside
		// her, so that she grabs its side.
		InvisibleFloor floor = Put<InvisibleFloor>(stage, "InvisibleFloor", 1.5f, Player.transform.position.y);
		TestGame.Run("frames 231");
		GrabController grab = Player.GetComponent<GrabController>();
		Assert.True(grab.IsGrabbing);
		Assert.True(floor.collider.enabled && floor.renderer.enabled);
		Assert.False(TestGame.Logged("DisableGrabbing_OnInvisible"));

		TestGame.Run("frames 30");
		Assert.False(floor.collider.enabled || floor.renderer.enabled);
		Assert.True(TestGame.Logged("DisableGrabbing_OnInvisible"));
		Assert.False(grab.IsGrabbing);
		Assert.True(Player.transform.position.y < 1f);

		TestGame.Run("frames 100");
		Assert.True(floor.collider.enabled && floor.renderer.enabled);
	}

	// The part's highest y over the next frames.
	static float Highest(Transform part, int frames)
	{
		float highest = float.MinValue;
		for (int i = 0; i < frames; i++) {
			TestGame.Run("frames 1");
			highest = System.Math.Max(highest, part.position.y);
		}
		return highest;
	}

	[Fact]
	public void PumpkinHopsAndBouncingRestsThenBouncesInPlay()
	{
		// The Pumpkin (VerticalSpeed 4) rests on a block at y 3.28.
		Transform pumpkin = Stage(2, 4).transform.Find("Pumpkin");
		Assert.True(Highest(pumpkin, 60) > 3.78f);
		Assert.True(Highest(pumpkin, 60) < 4.2f);
		// The Bouncing (WaitTime 2) rests on a floor at y 8.75.
		Transform bouncing = Stage(3, 1).transform.Find("Bouncing");
		Assert.True(Highest(bouncing, 90) < 8.76f);
		Assert.True(Highest(bouncing, 60) > 9.75f);
		TestGame.Run("frames 60");
		Assert.Equal(8.75f, bouncing.position.y, 2);
	}

	[Fact]
	public void TorchHurtsHerOnlyWhileItBurns()
	{
		GameObject stage = Stage(2, 1);
		// WaitingTime 0, RepeatTime 2: lit from the start, out from 2 s, lit again from 4 s.
		Torch torch = stage.transform.Find("Torch").GetComponent<Torch>();
		ParticleSystem flame = torch.transform.Find("Torch").GetComponent<ParticleSystem>();
		Assert.True(flame.isPlaying && torch.collider.enabled);
		TestGame.Run("frames 110");
		Assert.False(flame.isPlaying || torch.collider.enabled);

		// The flame's box sits 1.25 above the barrel: put it on her while it is out.
		Put<Torch>(stage, "Torch", 0, 0.25f);
		TestGame.Run("frames 60");
		Assert.False(TestGame.Logged("hit02"));
		Assert.True(Player.GetComponent<PlayerController>().enabled);

		TestGame.Run("frames 40");
		Assert.True(flame.isPlaying);
		Assert.True(TestGame.Logged("hit02"));
		Assert.False(Player.GetComponent<PlayerController>().enabled);
	}

	[Fact]
	public void TorchRotatorFlameHurtsWhereItHasTurned()
	{
		GameObject stage = Stage(3, 2);
		// Angle 90: the flame, upright beside her, turns left onto her within a second.
		Put<TorchRotator>(stage, "TorchRotator", 1.3f, 1.5f);
		TestGame.Run("frames 1");
		Assert.False(TestGame.Logged("hit02"));
		TestGame.Run("frames 50");
		Assert.True(TestGame.Logged("hit02"));
	}

	[Fact]
	public void ClockSpeedsTimeUpForItsDurationThenRestoresIt()
	{
		GameObject stage = Stage(2, 5);
		// TimeScale 2 for Duration 5 s of real time.
		Put<ClockAccelerator>(stage, "Clock", 0, 1.5f);
		TestGame.Run("frames 2");
		Assert.Equal(2f, Time.timeScale);
		TestGame.Run("frames 240");
		Assert.Equal(2f, Time.timeScale);
		TestGame.Run("frames 20");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void CycloneLaunchesHerAlongItsForceAndTurnsHerThatWay()
	{
		GameObject stage = Stage(3, 2);
		// The stage's ForceY 10 and a ForceX as its info panel sets it; the zone is put over her.
		Cyclone cyclone = Put<Cyclone>(stage, "Cyclone", 0.2f, 1.8f);
		cyclone.ForceX = -15;
		Jump jump = Player.GetComponent<Jump>();
		Assert.True(jump.HorizontalSpeed > 0);

		TestGame.Run("frames 3");
		Assert.True(TestGame.Logged("magic-wind01"));
		Vector3 v = Player.rigidbody.velocity;
		Assert.True(v.x < -14f && v.y > 8f, "velocity " + v);
		Assert.True(jump.HorizontalSpeed < 0);
	}

	[Fact]
	public void SpikeBallTurnsAtItsLastPointAndHurtsHer()
	{
		GameObject stage = Stage(3, 3);
		// IsTurn, Speed 1, points at y 6.75 and 9.75; it starts at 8.25 heading for the first.
		Transform ball = stage.transform.Find("SpikeBall");
		float[] ys = new float[400];
		for (int i = 0; i < ys.Length; i++) {
			TestGame.Run("frames 1");
			ys[i] = ball.position.y;
		}
		int high = System.Array.IndexOf(ys, ys.Take(300).Max());
		Assert.InRange(ys.Take(150).Min(), 6.7f, 6.8f);
		Assert.InRange(ys[high], 9.7f, 9.8f);
		// Turned back at the last point, it is on its way down again.
		Assert.InRange(ys[399], 6.85f, 8.25f);

		ball.position = Player.transform.position;
		TestGame.Run("frames 2");
		Assert.True(TestGame.Logged("hit02"));
	}

	[Fact]
	public void CoinOnHerWayIsCollectedWithItsSound()
	{
		GameObject stage = Stage(2, 3);
		Assert.NotNull(stage.transform.Find("Coin"));
		TestGame.Run("frames 20", "button Jump down", "frames 12", "button Jump up", "frames 30",
			"button Jump down", "frames 12", "button Jump up", "frames 30");
		Assert.True(TestGame.Logged("coin05"));
		Assert.Null(stage.transform.Find("Coin"));
	}

	// Each part type with the values its info panel sets, as "Component.Property".
	static readonly string[][] PartValues = {
		new[] { "Floor" }, new[] { "Floor_Stone" }, new[] { "Floor_Stop" }, new[] { "Floor_block_01" },
		new[] { "Floor_block_02" }, new[] { "Wall" }, new[] { "Wall_Brick" }, new[] { "Prickle" },
		new[] { "Coin" }, new[] { "Goal" },
		new[] { "InvisibleFloor", "InvisibleFloor.WaitingTime", "InvisibleFloor.OffTime", "InvisibleFloor.OnTime" },
		new[] { "MoveFloorVertical", "BatVertical.SpeedY", "BatVertical.FlipPos" },
		new[] { "BatHorizontal", "BatHorizontal.SpeedX", "BatHorizontal.FlipPos", "BatHorizontal.CenterX" },
		new[] { "BatVertical", "BatVertical.SpeedY", "BatVertical.FlipPos" },
		new[] { "Pumpkin", "Pumpkin.VerticalSpeed", "Pumpkin.HorizontalSpeed" },
		new[] { "Torch", "Torch.WaitingTime", "Torch.RepeatTime" },
		new[] { "TorchHorizontal", "Torch.WaitingTime", "Torch.RepeatTime", "BatHorizontal.SpeedX", "BatHorizontal.FlipPos", "BatHorizontal.CenterX" },
		new[] { "TorchRotator", "TorchRotator.Angle" },
		new[] { "Bouncing", "Bouncing.VerticalSpeed", "Bouncing.WaitTime" },
		new[] { "Clock", "ClockAccelerator.TimeScale", "ClockAccelerator.Duration" },
		new[] { "Cyclone", "Cyclone.ForceX", "Cyclone.ForceY" },
		new[] { "Roller", "Roller.TorqueZ" },
	};

	static float Value(GameObject part, string name, float set = float.NaN)
	{
		string[] cp = name.Split('.');
		Component c = part.GetComponent(System.Type.GetType(cp[0] + ", Assembly-CSharp"));
		System.Reflection.PropertyInfo p = c.GetType().GetProperty(cp[1]);
		if (!float.IsNaN(set)) p.SetValue(c, set);
		return (float)p.GetValue(c);
	}

	[Fact]
	public void EveryPartTypeKeepsItsPlaceAndValuesThroughSaveAndLoad()
	{
		TestGame.Edit();
		GameObject root = Scene.Find("/StageEditor/StageRoot");
		for (int i = 0; i < PartValues.Length; i++) {
			// Put as the editor puts a part, then given a place and its values.
			GameObject part = StageEditorUtil.CreateInstance("Stage/PrefabPart/" + PartValues[i][0], root);
			ComponentDisabler.DisableComponentByType(part);
			part.transform.position = new Vector3(i, 2 * i, 0);
			part.transform.eulerAngles = new Vector3(0, 0, 30);
			part.transform.localScale = new Vector3(1, 2, 1);
			for (int k = 1; k < PartValues[i].Length; k++) Value(part, PartValues[i][k], i + k * 0.5f + 0.25f);
		}
		TestGame.Run("ui /StageEditor/Canvas/MainPanel/Save", "ui /StageEditor/Canvas/SavePanel/1/Button",
			"ui /StageEditor/Canvas/MainPanel/Load", "ui /StageEditor/Canvas/LoadPanel/1/Button", "frames 1");

		Assert.Equal(PartValues.Length, root.transform.childCount);
		for (int i = 0; i < PartValues.Length; i++) {
			GameObject part = root.transform.GetChild(i).gameObject;
			Assert.Equal(PartValues[i][0], part.name);
			Assert.True(Vector3.Distance(new Vector3(i, 2 * i, 0), part.transform.position) < 0.01f, part.name);
			Assert.True(Mathf.Abs(part.transform.eulerAngles.z - 30) < 0.01f, part.name);
			Assert.Equal(new Vector3(1, 2, 1), part.transform.localScale);
			for (int k = 1; k < PartValues[i].Length; k++)
				Assert.True(Value(part, PartValues[i][k]) == i + k * 0.5f + 0.25f, PartValues[i][k] + " of " + part.name);
		}
	}
}
