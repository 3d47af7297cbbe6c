using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Stage mode from the Launcher: start a stage, clear it at the goal or fail it, retry, back to
/// the select screen, and the records these keep.
/// </summary>
public class StageModeTests
{
	// Screen points of the buttons (bottom-left origin).
	const string RESULT_RETRY = "click 320 370", RESULT_STAGE = "click 320 230", RESULT_TOP = "click 320 90";

	/// <summary>
	/// Title, mode select, stage select; with every stage of acts 1 and 2 open when asked.
	/// </summary>
	static void ToStageSelect(bool openAll = false, string act2 = "111111111111")
	{
		TestGame.Start();
		if (openAll) {
			PreviewLabs.PlayerPrefs.SetString("stageFlag01", "111111111111");
			PreviewLabs.PlayerPrefs.SetString("stageFlag02", act2);
			PreviewLabs.PlayerPrefs.Flush();
			TestGame.Start(true);
		}
		TestGame.Run("frames 20", "click 320 110", "frames 5", "click 320 730", "frames 5");
	}

	static void Jump(int holdFrames = 5)
	{
		TestGame.Run("button Jump down", "frames " + holdFrames, "button Jump up");
	}

	static string Player()
	{
		Vector3 p = Scene.Find("/Player").transform.position;
		return p.x + "," + p.y;
	}

	static int CountGoals(GameObject obj)
	{
		int count = obj.name == "Goal" ? 1 : 0;
		foreach (GameObject child in Scene.Children(obj)) count += CountGoals(child);
		return count;
	}

	[Fact]
	public void ClearStopsTimerCheersAndRecordsTheTime()
	{
		ToStageSelect();
		TestGame.Run(TestGame.StageButton(1), "frames 10");
		Assert.Contains("0.22 sec", TestGame.Shown());
		Assert.Contains("999.99 sec", TestGame.Shown());
		Assert.Contains("top_small", TestGame.Shown());

		Jump();
		TestGame.Run("frames 20");
		Assert.True(Scene.Find("/StageGenerator/StageGenerator/Stage/Goal/Cat").GetComponent<Animator>().GetBool("yeah"));
		Assert.True(Scene.Find("/Player/girl").GetComponent<Animator>().GetBool("yeah"));
		Assert.Equal(1.5f, Scene.Find("/Main Camera").transform.position.x);
		Assert.DoesNotContain("CLEAR", string.Join("|", TestGame.Shown()));

		TestGame.Run("frames 90");
		Assert.Contains("STAGE 01\nCLEAR", TestGame.Shown());
		Assert.DoesNotContain("retry", TestGame.Shown());
		Assert.True(TestGame.Logged("Sound: jingle") && TestGame.Logged("Sound: stage_clear"));
		Assert.True(TestGame.Get<ParticleSystem>("/Star").isPlaying);
		TestGame.Run("frames 150");
		Assert.True(TestGame.Logged("Sound: new_record"));

		// The record and the opened stage 2 are kept after a restart.
		TestGame.Start(true);
		TestGame.Run("frames 20", "click 320 110", "frames 5", "click 320 730", "frames 5");
		Assert.Contains("stage_02", TestGame.Shown());
		Assert.Contains("Nikukyu_pink", TestGame.Shown());
		TestGame.Run(TestGame.StageButton(1), "frames 5");
		Assert.Contains("0.28 sec", TestGame.Shown());
	}

	[Fact]
	public void HitEndsInFailedWithRetry()
	{
		ToStageSelect(true);
		TestGame.Run(TestGame.StageButton(3), "frames 20");
		Jump();
		TestGame.Run("frames 30");
		Jump();
		TestGame.Run("frames 20");
		Assert.True(TestGame.Logged("Sound: hit02"));
		TestGame.Run("frames 100");
		Assert.Contains("STAGE 03\nFAILED", TestGame.Shown());
		Assert.Contains("retry", TestGame.Shown());
		Assert.False(TestGame.Logged("Sound: stage_clear"));
	}

	[Fact]
	public void RetryRestartsFromTheSpawnPoint()
	{
		// Stage 3: right wall, then into the spike; she falls, slides to a wall and grabs it.
		ToStageSelect(true);
		TestGame.Run(TestGame.StageButton(3), "frames 20");
		Jump();
		TestGame.Run("frames 30");
		Jump();
		TestGame.Run("frames 150");
		Assert.True(Scene.Find("/Player").GetComponent<GrabController>().IsGrabbing);
		TestGame.Run(RESULT_RETRY, "frames 130");
		// She drops from the spawn point onto the floor, as in endless mode, and lands there.
		Assert.Equal("0,0.75", Player());
		Assert.Contains("top_small", TestGame.Shown());
		Assert.Contains("0.40 sec", TestGame.Shown());
		Assert.DoesNotContain("retry", TestGame.Shown());
		Assert.NotNull(Scene.Find("/StageGenerator/StageGenerator/Stage/Goal"));
		Jump();
		TestGame.Run("frames 10");
		Assert.True(Scene.Find("/Player").transform.position.y > 2);
	}

	[Fact]
	public void StageReturnsToSelectAndTopToTitle()
	{
		ToStageSelect();
		TestGame.Run(TestGame.StageButton(1), "frames 20");
		Jump();
		TestGame.Run("frames 120", RESULT_STAGE, "frames 5");
		Assert.Contains("stage_02", TestGame.Shown());
		Assert.Contains("Nikukyu_pink", TestGame.Shown());
		Assert.Empty(Scene.Children(Scene.Find("/StageGenerator/StageGenerator")));

		// Top on the result, and the small top button in play, return to the title.
		TestGame.Run(TestGame.StageButton(2), "frames 5", "click 560 830", "frames 5");
		Assert.Contains("start", TestGame.Shown());
		Assert.Empty(Scene.Children(Scene.Find("/StageGenerator/StageGenerator")));
		TestGame.Run("click 320 110", "frames 5", "click 320 730", "frames 5", TestGame.StageButton(1), "frames 20");
		Jump();
		TestGame.Run("frames 120", RESULT_TOP, "frames 5");
		Assert.Contains("start", TestGame.Shown());
		Assert.Empty(Scene.Children(Scene.Find("/StageGenerator/StageGenerator")));
	}

	[Fact]
	public void OnlyAStrictlyFasterClearIsANewRecord()
	{
		// A fail, however fast, records nothing.
		ToStageSelect(true);
		TestGame.Run(TestGame.StageButton(3), "frames 20");
		Jump();
		TestGame.Run("frames 30");
		Jump();
		TestGame.Run("frames 130", RESULT_STAGE, "frames 5");
		Assert.DoesNotContain("Nikukyu_pink", TestGame.Shown());

		// The same clear again takes exactly the same time: no record the second time.
		for (int run = 0; run < 2; run++) {
			TestGame.Run(TestGame.StageButton(1), "frames 20");
			Jump();
			TestGame.Run("frames 120");
			Assert.Equal(run == 0, TestGame.Get<ResultForStageMode>("/ViewController").IsNewRecord);
			TestGame.Run(RESULT_STAGE, "frames 5");
		}
	}

	[Fact]
	public void ClearOfStage12OpensTheNextActsStage01()
	{
		ToStageSelect(true, "");
		TestGame.Run(TestGame.StageButton(12), "frames 5");
		Scene.Find("/Referee").SendMessage("Goal");
		TestGame.Run("frames 110", RESULT_STAGE, "frames 5", "click 546 774", "frames 5");
		Assert.Contains("Act 02", TestGame.Shown());
		Assert.Contains("stage_01", TestGame.Shown());
		Assert.DoesNotContain("stage_02", TestGame.Shown());
	}

	[Fact]
	public void EveryStageLoadsWithOneGoal()
	{
		TestGame.Start();
		StageGenerator generator = TestGame.Get<StageGenerator>("/Referee");
		for (int act = 1; act <= 4; act++) {
			for (int stage = 1; stage <= (act < 4 ? 12 : 2); stage++) {
				string path = string.Format("Stage/Act{0:D2}/Stage{1:D2}", act, stage);
				generator.GenerateObject(path);
				TestGame.Run("frames 2");
				GameObject root = Scene.Find("/StageGenerator/StageGenerator/Stage");
				Assert.True(root != null, path);
				Assert.True(1 == CountGoals(root), path);
				// The generator starts the parts it places: a torch burns at once.
				foreach (GameObject torch in Scene.Children(root).FindAll(part => part.name == "Torch")) {
					Assert.True(torch.transform.Find("Torch").GetComponent<ParticleSystem>().isPlaying, path);
				}
				generator.DestroyObject();
				TestGame.Run("frames 1");
			}
		}
		Assert.False(TestGame.Logged("Error"));
	}
}
