/*
 * Plays endless mode through TestGame clicks and button and key commands, then checks the player,
 * the HUD strings from TestGame.Shown, logged sounds and PlayerPrefs. Most tests enter through
 * ToEndless, which starts the game, opens the mode select and then endless, and waits for her to
 * land. Gen finds a generator on the shaft root by exact type, and Place asks it to create one
 * part, so tests can drop bats, spikes, sweets, floors and walls at chosen points. The last tests
 * work on the collision, joint and grab components directly to check the rules the climb uses.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// Endless mode from the Launcher: the climb, bats, sweets and spikes, the result with its rank,
/// retry and top; then the collision and jump rules the climb rests on.
/// </summary>
public class EndlessTests
{
	// Screen points (bottom-left origin): result retry and top, the small top button, open sky.
	const string RETRY = "click 320 410", RESULT_TOP = "click 320 260", SMALL_TOP = "click 564 832", SKY = "click 100 400";

	/// <summary>
	/// Title, mode select, endless; she has landed on the floor.
	/// </summary>
	static void ToEndless(bool keepData = false)
	{
		TestGame.Start(keepData);
		// Clicks start at 320, 110, then endless at 320, 570. Thirty frames let her land at y =
		// 0.75, and keepData lets saved rankings and hearts carry over.
		TestGame.Run("frames 20", "click 320 110", "frames 5", "click 320 570", "frames 30");
	}

	static GameObject Player { get { return Scene.Find("/Player"); } }

	/// <summary>
	/// The generator of exactly this type on the shaft's root (WallBuilder and the others derive
	/// from SinglePrefabGenerator).
	/// </summary>
	static T Gen<T>() where T : Generator
	{
		// GetComponents<T> also returns subclasses, so the exact type check stops
		// Gen<SinglePrefabGenerator> from returning a WallBuilder. It returns null when no
		// component matches.
		foreach (T gen in Scene.Find("/EndlessStageGenerator").GetComponents<T>()) {
			if (gen.GetType() == typeof(T)) return gen;
		}
		return null;
	}

	/// <summary>
	/// A part placed as its generator places it: its prefab, its name, in its container.
	/// </summary>
	static GameObject Place<T>(float x, float y) where T : SinglePrefabGenerator
	{
		return Gen<T>().CreateInstance(new Vector3(x, y, 0));
	}

	static string Face()
	{
		// The face is read from the texture name on her girl mesh, for example komari after a hit
		// and warai after a retry.
		return TestGame.Get<MeshRenderer>("/Player/girl/girl").material.mainTexture.name;
	}

	[Fact]
	public void EndlessStartsWithTheHudAndHerOnTheFloor()
	{
		ToEndless();
		List<string> shown = TestGame.Shown();
		// The HUD starts at her landed height of 0.75 m with no hearts, shows the small top
		// button, and no longer shows the endless button.
		Assert.Contains("SCORE : 0.75 m", shown);
		Assert.Contains("HEART : 0", shown);
		Assert.Contains("top_small", shown);
		Assert.DoesNotContain("endless", shown);
		Assert.Equal(new Vector3(0, 0.75f, 0), Player.transform.position);
	}

	[Fact]
	public void JumpGrabsTheWallAndTheNextJumpReachesTheOtherWhileTheScoreFollowsHer()
	{
		ToEndless();
		// Holding Jump for two frames, then twenty frames of flight, carry her to the wall at x =
		// 2, where she grabs it. -15 is kept as the speed of the next jump, back to the left.
		TestGame.Run("button Jump down", "frames 2", "button Jump up", "frames 20");
		JumpController jump = TestGame.Get<JumpController>("/Player");
		Assert.Equal(2f, Player.transform.position.x, 2);
		Assert.True(TestGame.Get<GrabController>("/Player").IsGrabbing);
		Assert.Equal(-15f, jump.GetHorizontalSpeed());
		float y = Player.transform.position.y;
		Assert.True(y > 0.75f);
		// The score text is her current y to two decimals.
		Assert.Contains("SCORE : " + y.ToString("F2") + " m", TestGame.Shown());

		// A click on open sky also jumps. She crosses to x = -2 and the speed flips to 15.
		TestGame.Run(SKY, "frames 20");
		Assert.Equal(-2f, Player.transform.position.x, 2);
		Assert.Equal(15f, jump.GetHorizontalSpeed());
	}

	[Fact]
	public void BatsNearHerWakeAndMoveWhileFarOnesStayStill()
	{
		ToEndless();
		Transform bats = Scene.Find("/EndlessStageGenerator/BatGenerator").transform;
		// One bat every five units from y = 5: the first is within the Activator's 10, the third not.
		Transform near = bats.GetChild(0), far = bats.GetChild(2);
		float nearX = near.position.x, farX = far.position.x;
		TestGame.Run("frames 10");
		Assert.True(near.GetComponent<BatHorizontal>().enabled);
		// The near bat has moved within ten frames. The far one stays disabled at the same x.
		Assert.NotEqual(nearX, near.position.x);
		Assert.False(far.GetComponent<BatHorizontal>().enabled);
		Assert.Equal(farX, far.position.x);
	}

	[Fact]
	public void BatHitEndsTheRunAndTwoSecondsLaterTheResultShowsTheRankAndTheRankingHasIt()
	{
		ToEndless();
		// A bat at 0, 1.5 is just above her, so the hit comes within five frames: hit02 and kya
		// sound, the face changes, and the score text disappears.
		Place<BatGenerator>(0, 1.5f);
		TestGame.Run("frames 5");
		Assert.True(TestGame.Logged("Sound: hit02"));
		Assert.True(TestGame.Logged("Sound: kya"));
		Assert.Equal("komari", Face());
		Assert.DoesNotContain("SCORE : 0.75 m", TestGame.Shown());
		// Ninety frames later the fall sound has played but the result is not up yet. Ten more
		// frames show rank 1 and 0.75 m.
		TestGame.Run("frames 90");
		Assert.True(TestGame.Logged("Sound: falling02"));
		Assert.DoesNotContain("retry", TestGame.Shown());
		TestGame.Run("frames 10");
		List<string> shown = TestGame.Shown();
		Assert.Contains("1", shown);
		Assert.Contains("0.75 m", shown);
		Assert.Contains("retry", shown);
		// The ranking is stored as ten comma-separated scores, highest first, with zeros filling
		// the empty places.
		Assert.Equal("0.75,0,0,0,0,0,0,0,0,0", PlayerPrefs.GetString("ranking"));
	}

	[Fact]
	public void SpikeEndsTheRunOutOfRankWhenTheRankingIsFull()
	{
		TestGame.Start();
		// Ten 9s fill the ranking before the run, and keepData carries them into the endless
		// start.
		PlayerPrefs.SetString("ranking", "9,9,9,9,9,9,9,9,9,9");
		PlayerPrefs.Flush();
		ToEndless(true);
		// A spike at 0.75, 0.75 touches her at once. 0.75 m beats no entry, so the result says Out
		// of rank and the stored string stays the same.
		Place<PrickleGenerator>(0.75f, 0.75f);
		TestGame.Run("frames 110");
		Assert.True(TestGame.Logged("Sound: hit02"));
		Assert.Contains("Out of rank", TestGame.Shown());
		Assert.Equal("9,9,9,9,9,9,9,9,9,9", PlayerPrefs.GetString("ranking"));
	}

	[Fact]
	public void HerHeadGrazingASpikesUndersideWhileMovingPastItEndsTheRun()
	{
		ToEndless();
		// Her first jump moves her (0.3, 0.4) a frame: halfway through it her head is 0.05 into the
		// spike's underside, by its end she is past the spike's right edge.
		Place<PrickleGenerator>(-0.5f, 1.9f);
		TestGame.Run("button Jump down", "frames 1");
		Assert.True(TestGame.Logged("Sound: hit02"));
		// The run ends on that same frame, while she is still below y = 1.
		Assert.True(Player.transform.position.y < 1f);
	}

	[Fact]
	public void SweetAddsAHeartAndGoesAndTheHeartIsSavedAtGameOver()
	{
		ToEndless();
		// A Cake at 0.5, 0.75 overlaps her. Within three frames it is destroyed, which Unity's
		// null comparison reports, and the heart count reaches 1.
		GameObject sweet = Gen<SweetGenerator>().CreateInstance(PrefabUtil.LoadResource("Sweet/Cake"), new Vector3(0.5f, 0.75f, 0));
		TestGame.Run("frames 3");
		Assert.True(sweet == null);
		Assert.Contains("HEART : 1", TestGame.Shown());
		// A bat hit then ends the run, which saves the heart; the new start with kept data shows
		// it again.
		Place<BatGenerator>(0, 1.5f);
		TestGame.Run("frames 5");

		ToEndless(true);
		Assert.Contains("HEART : 1", TestGame.Shown());
	}

	[Fact]
	public void RetryStartsANewRunFromTheSpawnPoint()
	{
		ToEndless();
		GameObject bat = Place<BatGenerator>(0, 1.5f);
		// 110 frames after the jump the result is up. The bat is then destroyed so the new run is
		// not hit again.
		TestGame.Run("button Jump down", "frames 2", "button Jump up", "frames 110");
		Object.Destroy(bat);
		TestGame.Run(RETRY, "frames 5");
		Assert.Equal("warai", Face());
		Assert.DoesNotContain("retry", TestGame.Shown());
		// After 140 frames she is back at the spawn with the score reset, and a sky click still
		// takes her to a wall grab.
		TestGame.Run("frames 140");
		Assert.Equal(new Vector3(0, 0.75f, 0), Player.transform.position);
		Assert.Contains("SCORE : 0.75 m", TestGame.Shown());
		TestGame.Run(SKY, "frames 20");
		Assert.True(TestGame.Get<GrabController>("/Player").IsGrabbing);
	}

	[Fact]
	public void TopOnTheResultOrTheSmallTopButtonReturnsToTheTitleAndRemovesTheShaft()
	{
		ToEndless();
		TestGame.Run(SMALL_TOP, "frames 5");
		Assert.Contains("start", TestGame.Shown());
		// Returning to the title clears the shaft: WallBuilder has no children and the Activator
		// object is gone.
		Assert.Empty(Scene.Children(Scene.Find("/EndlessStageGenerator/WallBuilder")));
		Assert.Null(Scene.Find("/EndlessStageGenerator/Activator"));

		TestGame.Run("click 320 110", "frames 5", "click 320 570", "frames 30");
		Place<BatGenerator>(0, 1.5f);
		// The second way back is a bat hit, then the result's top button, which also empties the
		// bat generator.
		TestGame.Run("frames 110", RESULT_TOP, "frames 5");
		Assert.Contains("start", TestGame.Shown());
		Assert.Empty(Scene.Children(Scene.Find("/EndlessStageGenerator/BatGenerator")));
	}

	[Fact]
	public void DownArrowSlowsTimeToATenthAndUpArrowRestoresIt()
	{
		ToEndless();
		TestGame.Run("key DownArrow down", "frames 2", "key DownArrow up");
		Assert.Equal(0.1f, Time.timeScale);
		TestGame.Run("key UpArrow down", "frames 2", "key UpArrow up");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void FloorTopCountsWithinItsWidenedWidthAndWallSideWithinItsWidenedHeight()
	{
		ToEndless();
		// Her centre 2.6 from a floor's (half width 2.5): a top only with the 0.2 widening.
		Gen<SinglePrefabGenerator>().CreateInstance(new Vector3(20, 0, 0));
		TestGame.Get<PlayerController>("/Player").Move(new Vector3(22.6f, 2, 0));
		TestGame.Run("frames 40");
		JumpController jump = TestGame.Get<JumpController>("/Player");
		// She rests at 0.75 and is no longer jumping, so the widened edge counted as a top.
		Assert.Equal(0.75f, Player.transform.position.y, 2);
		Assert.False(jump.IsJumping);

		// A wall block 0.6 above her centre (half height 0.5): a side only with the 0.2 widening.
		Place<WallBuilder>(23.6f, 1.35f);
		TestGame.Run("frames 2");
		Assert.True(TestGame.Get<GrabController>("/Player").IsGrabbing);
		Assert.Equal(-15f, jump.GetHorizontalSpeed());
	}

	[Fact]
	public void CollisionStatusKeepsTheNearestContactAndALaterEqualOne()
	{
		TestGame.Start();
		CollisionStatus status = new GameObject("Status").AddComponent<CollisionStatus>();
		status.InitStatus();
		// SetTo returns true when it accepts the contact. 2 is the first contact and is accepted;
		// 3 is farther and rejected; 1 is nearer and switches to a top; a later equal 1 switches
		// back to a side.
		Assert.True(status.SetToIsSideCollision(2f));
		Assert.False(status.SetToIsTopCollision(3f));
		Assert.True(status.IsSideCollision && !status.IsTopCollision);
		Assert.True(status.SetToIsTopCollision(1f));
		Assert.True(!status.IsSideCollision && status.IsTopCollision);
		Assert.True(status.SetToIsSideCollision(1f));
		Assert.True(status.IsSideCollision && !status.IsTopCollision);
		// InitStatus clears the kept distance, so even 100 is accepted.
		status.InitStatus();
		Assert.True(status.SetToIsTopCollision(100f));
	}

	[Fact]
	public void GrabEndsOnlyWhenNoContactAndNoJointRemain()
	{
		TestGame.Start();
		PlayerStatusUpdater updater = TestGame.Get<PlayerStatusUpdater>("/Player");
		PlayerFixedJoint joints = TestGame.Get<PlayerFixedJoint>("/Player");
		GrabController grab = TestGame.Get<GrabController>("/Player");
		JumpController jump = TestGame.Get<JumpController>("/Player");
		GameObject a = new GameObject("A"), b = new GameObject("B");
		updater.ClearCollisions();
		grab.IsGrabbing = true;
		jump.IsJumping = false;

		// A has both a contact and a fixed joint. Losing A's contact keeps the grab while the
		// joint remains.
		updater.AddCollisions(a);
		joints.AddFixedJoint(a);
		updater.ApplyNotCollision(a);
		Assert.True(grab.IsGrabbing);

		// With no joints, the grab lasts while any contact remains. Dropping the last one, A, ends
		// the grab and marks her as jumping.
		joints.DestroyJoint_Immediate();
		updater.AddCollisions(a);
		updater.AddCollisions(b);
		updater.ApplyNotCollision(b);
		Assert.True(grab.IsGrabbing);
		updater.ApplyNotCollision(a);
		Assert.False(grab.IsGrabbing);
		Assert.True(jump.IsJumping);
	}

	[Fact]
	public void ReleasingWhileRisingCutsTheRisingSpeedAndHoldingKeepsIt()
	{
		ToEndless();
		TestGame.Run("button Jump down", "frames 2", "button Jump up", "frames 1");
		// Releasing Jump after two frames cuts her rising speed to between -1 and 0 on the next
		// frame.
		Assert.InRange(Player.rigidbody.velocity.y, -1f, 0f);
		// After 20 more frames, holding Jump for three frames keeps her rising speed above 15.
		TestGame.Run("frames 20", "button Jump down", "frames 3");
		Assert.True(Player.rigidbody.velocity.y > 15f);
	}
}
