/*
 * Checks the title and menu screens by clicking fixed screen points, then reads which objects are
 * active, the GUITexture names under them, immediate-mode GUI records from Engine.GuiRecords, and
 * the sound and URL log. Textures and All walk a subtree parent first, then each child's subtree,
 * so expected texture lists follow scene order. Several tests restart with TestGame.Start(true) to
 * show that rankings, volumes, stage flags and stage times survive through their IO components.
 * Others create those IO components on fresh objects to read back what another one wrote.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Issue #3: the title and menu screens, driven from the Launcher's scene at 640 x 960.
/// </summary>
public class MenuTests
{
	// Screen points (bottom-left origin) of the buttons the screens lay out.
	const string START = "click 320 110", SOUND = "click 162 212", HELP = "click 242 212",
		INFO = "click 322 212", SHARE = "click 402 212", MODE_STAGE = "click 320 730",
		MODE_RANKING = "click 320 440", ARROW_L = "click 96 774", ARROW_R = "click 546 774";

	static bool Shown(string path)
	{
		return Scene.Find(path).activeInHierarchy;
	}

	/// <summary>Names of the textures shown under the object.</summary>
	static List<string> Textures(string path)
	{
		// Only active objects with a GUITexture count. Inactive ones are skipped even if they have
		// a texture.
		return All(Scene.Find(path)).Where(o => o.activeInHierarchy && o.GetComponent<GUITexture>() != null)
			.Select(o => o.GetComponent<GUITexture>().texture.name).ToList();
	}

	static IEnumerable<GameObject> All(GameObject obj)
	{
		yield return obj;
		foreach (GameObject child in Scene.Children(obj)) {
			foreach (GameObject o in All(child)) {
				yield return o;
			}
		}
	}

	static bool Drawn(string text)
	{
		// True when any recorded GUI call's text contains the fragment, so part of a label is
		// enough.
		return Engine.GuiRecords.Exists(r => r.Contains(text));
	}

	[Fact]
	public void TitleShowsLogoAndButtonsPlaysBgmAndJumpVoiceAtTwoSeconds()
	{
		TestGame.Start();
		Assert.Equal(new[] { "Title", "start", "sound", "question", "information", "twitter" },
			Textures("/ViewController/Title").Where(n => n.Length > 0));
		Assert.True(TestGame.Logged("Sound: bgm volume 1.00"));
		// After 90 frames the jump voice has not played yet. Ten more frames bring it, at full
		// volume.
		TestGame.Run("frames 90");
		Assert.False(TestGame.Logged("gir_jJump"));
		TestGame.Run("frames 10");
		Assert.True(TestGame.Logged("Sound: gir_jJump volume 1.00"));
	}

	[Theory]
	[InlineData("click 320 730", "/ViewController/StageSelector")]
	[InlineData("click 320 570", "/ViewController/Scorekeeper")]
	[InlineData("click 320 440", "/ViewController/Ranking")]
	[InlineData("click 320 290", "/StageEditor")]
	[InlineData("click 320 110", "/ViewController/Title")]
	public void ModeSelectButtonsLeadToTheirScreens(string click, string screen)
	{
		TestGame.Start();
		TestGame.Run(START, "frames 2");
		// Mode select lists its five buttons in this order. Each click hides it and shows the
		// screen given in the data row; the last row, top, goes back to the title.
		Assert.Equal(new[] { "stage", "endless", "ranking", "edit", "top" },
			Textures("/ViewController/ModeSelector").Where(n => n.Length > 0));
		TestGame.Run(click, "frames 2");
		Assert.False(Shown("/ViewController/ModeSelector"));
		Assert.True(Shown(screen));
	}

	[Fact]
	public void RankingShowsZerosThenTheSavedScoresAndTopReturns()
	{
		TestGame.Start();
		TestGame.Run(START, "frames 2", MODE_RANKING, "frames 2");
		// With no saved scores the ranking draws ten 0.00m lines.
		Assert.True(Drawn(": " + string.Concat(Enumerable.Repeat("0.00m \n", 10))));
		Ranking ranking = TestGame.Get<Ranking>("/ViewController");
		ranking.WriteRanking(3f);
		ranking.WriteRanking(12.5f);
		ranking.WriteRanking(9.25f);

		// After a restart with kept data, the scores are drawn highest first with zeros after, and
		// rank numbers beside them.
		TestGame.Start(true);
		TestGame.Run(START, "frames 2", MODE_RANKING, "frames 2");
		Assert.True(Drawn(": 12.50m \n9.25m \n3.00m \n0.00m \n"));
		Assert.True(Drawn(" 1 \n 2 \n"));
		// 320, 100 hits the top button.
		TestGame.Run("click 320 100", "frames 2");
		Assert.True(Shown("/ViewController/Title"));
	}

	[Fact]
	public void RankingInsertsInOrderAndRanksTiesAfter()
	{
		TestGame.Start();
		RankingIO io = new GameObject("io").AddComponent<RankingIO>();
		// All ten places hold 0 at first, and 0 does not beat 0, so GetRank returns -1.
		Assert.Equal(-1, io.GetRank(0f));
		foreach (float score in new[] { 5f, 9f, 7f, 8f, 8f }) {
			io.WriteRanking(score);
		}
		// Each write inserts in descending order, so the second 8 goes after the first.
		Assert.Equal(new[] { 9f, 8f, 8f, 7f, 5f, 0f, 0f, 0f, 0f, 0f }, io.GetRankingArray());
		Assert.Equal(1, io.GetRank(10f));
		// GetRank(8) is 4: 8 ranks after both stored 8s, behind 9, 8, 8.
		Assert.Equal(4, io.GetRank(8f));
		for (int i = 1; i <= 6; i++) {
			io.WriteRanking(i);
		}
		// Writing 1 to 6 makes eleven nonzero scores, so the lowest, 1, drops off the end.
		Assert.Equal(new[] { 9f, 8f, 8f, 7f, 6f, 5f, 5f, 4f, 3f, 2f }, io.GetRankingArray());
		// 1 now beats no entry, so its rank is -1.
		Assert.Equal(-1, io.GetRank(1f));

		RankingIO read = new GameObject("read").AddComponent<RankingIO>();
		read.ReadRanking();
		// A fresh RankingIO reads the same array back from storage.
		Assert.Equal(io.GetRankingArray(), read.GetRankingArray());
	}

	[Fact]
	public void VolumeSlidersSetSoundManagerAndLabelsAndFpsToggles()
	{
		TestGame.Start();
		TestGame.Run(SOUND, "frames 2");
		// The BGM slider is drawn at x 70 with width 500, so its value is (x - 70) / 500 × 100.
		Assert.True(Drawn("HorizontalSlider 70,260,500,50: 100"));
		// Dragging to x 170 gives (170 - 70) / 500 = 0.2 for BGM, and pressing at 470 gives 400 /
		// 500 = 0.8 for SE. The first AudioSource takes the BGM level.
		TestGame.Run("press 320 675", "drag 170 675", "frames 2", "release 170 675", "frames 2",
			"press 470 525", "frames 2", "release 470 525", "frames 2");
		Assert.Equal(0.2f, SoundManager.Instance.volume.BGM, 3);
		Assert.Equal(0.8f, SoundManager.Instance.volume.SE, 3);
		Assert.Equal(0.2f, SoundManager.Instance.gameObject.GetComponents<AudioSource>()[0].volume, 3);
		List<string> texts = All(Scene.Find("/ViewController/Volume")).Select(o => o.GetComponent<GUIText>())
			.Where(t => t != null).Select(t => t.text).ToList();
		// The labels show both volumes as whole percents.
		Assert.Equal(new[] { "BGM Volume = 20", "SE Volume = 80" }, texts);

		Assert.False(Shown("/ViewController/FpsView"));
		// 320, 435 toggles the FPS view. After 60 frames its text starts with a number to two
		// decimals and a line break.
		TestGame.Run("click 320 435", "frames 60");
		Assert.True(Shown("/ViewController/FpsView"));
		Assert.Matches(@"^\d+\.\d\d\n", TestGame.Get<GUIText>("/ViewController/FpsView/MplusText(Clone)").text);
		TestGame.Run("click 320 435");
		Assert.False(Shown("/ViewController/FpsView"));
	}

	[Fact]
	public void VolumesStartFullAndTopSavesThemForTheNextStart()
	{
		TestGame.Start();
		VolumeIO io = new GameObject("io").AddComponent<VolumeIO>();
		// With nothing saved, both volumes read 100.
		Assert.Equal(100f, io.ReadBGM_Volume());
		Assert.Equal(100f, io.ReadSE_Volume());
		// A press without a drag also sets a slider: 170 gives 20 for BGM and 470 gives 80 for SE.
		// The top click at 320, 260 then saves them, and its button sound already plays at 0.80.
		TestGame.Run(SOUND, "frames 2", "press 170 675", "frames 2", "release 170 675",
			"press 470 525", "frames 2", "release 470 525", "frames 2", "click 320 260", "frames 2");
		Assert.True(TestGame.Logged("Sound: button volume 0.80"));
		Assert.True(Shown("/ViewController/Title"));

		TestGame.Start(true);
		// The next start plays BGM at 0.20 and draws the slider at 20.
		Assert.True(TestGame.Logged("Sound: bgm volume 0.20"));
		Assert.Equal(0.8f, SoundManager.Instance.volume.SE, 3);
		TestGame.Run(SOUND, "frames 2");
		Assert.True(Drawn("HorizontalSlider 70,260,500,50: 20"));
	}

	[Theory]
	[InlineData(HELP, "/ViewController/HelpView", "help")]
	[InlineData(INFO, "/ViewController/InfoView", "info")]
	public void HelpAndInfoShowTheirPictureAndGoBack(string click, string screen, string picture)
	{
		TestGame.Start();
		TestGame.Run(click, "frames 2");
		Assert.True(Shown(screen));
		Assert.Contains(picture, Textures(screen));
		Assert.False(Shown("/ViewController/Title"));
		TestGame.Run("click 320 100", "frames 2");
		Assert.True(Shown("/ViewController/Title"));
	}

	[Fact]
	public void ShareOpensUrlWithEnglishOrJapaneseText()
	{
		TestGame.Start();
		TestGame.Run(SHARE);
		// The share click logs an OpenURL with the English text percent-encoded. After switching
		// to Japanese, the Japanese text appears encoded the same way.
		Assert.True(TestGame.Logged("OpenURL: https://twitter.com/intent/tweet?text="));
		Assert.True(TestGame.Logged("Cute%20jump%20game."));
		TestGame.Run("language Japanese", SHARE);
		Assert.True(TestGame.Logged(Uri.EscapeDataString("可愛いジャンプゲーム。")));
	}

	[Fact]
	public void StageSelectOpensAct1ClampsActsShowsPawMarks()
	{
		TestGame.Start();
		StageIO stageIO = TestGame.Get<StageIO>("/ViewController/StageSelector");
		for (int stage = 1; stage <= 12; stage++) {
			// All twelve stages of act 4 are written, and act 1 stage 1 gets a time of 12.5.
			stageIO.Write(4, stage);
		}
		TestGame.Get<StageTimeIO>("/ViewController/TimeKeeper").Write(1, 1, 12.5f);
		// Two left arrows from the first act leave it at Act 01.
		TestGame.Run(START, "frames 2", MODE_STAGE, "frames 2", ARROW_L, ARROW_L);
		string view = "/ViewController/StageSelector";
		Assert.Equal("Act 01", TestGame.Get<GUIText>(view + "/MplusText(Clone)").text);
		// Act 01 shows one stage, its Nikukyu_pink mark, the right arrow and top, with no left
		// arrow. The mark's inset is 124, 554 at 32 by 32 pixels.
		Assert.Equal(new[] { "stage_01", "Nikukyu_pink", "arrowR", "top" }, Textures(view).Where(n => n.Length > 0));
		Assert.Equal(new Rect(124, 554, 32, 32), Scene.Find(view).GetComponentsInChildren<GUITexture>()
			.First(t => t.gameObject.activeSelf && t.texture.name == "Nikukyu_pink").pixelInset);

		// Five right arrows stop at Act 04. Its view has a left arrow and no right arrow.
		for (int i = 0; i < 5; i++) {
			TestGame.Run(ARROW_R);
		}
		Assert.Equal("Act 04", TestGame.Get<GUIText>(view + "/MplusText(Clone)").text);
		Assert.Equal(new[] { "stage_01", "stage_02", "arrowL", "top" }, Textures(view).Where(n => n.Length > 0));
		TestGame.Run("click 320 110", "frames 2");
		Assert.True(Shown("/ViewController/Title"));
	}

	[Fact]
	public void ClearingAStageOpensTheNextOrTheNextActButNothingPastAct4()
	{
		TestGame.Start();
		StageIO stageIO = TestGame.Get<StageIO>("/ViewController/StageSelector");
		// At first only the first flag of act 1 is set.
		Assert.Equal(new[] { true, false }, stageIO.GetStageFlag(1).isClear.Take(2));
		stageIO.Write(1, 12);
		// After writing act 1 stage 12, picking the stage at 96, 614 and sending Goal to the
		// referee sets act 1's second flag but not act 2's first.
		TestGame.Run(START, "frames 2", MODE_STAGE, "frames 2", "click 96 614", "frames 2");
		Scene.Find("/Referee").SendMessage("Goal");
		Assert.True(stageIO.GetStageFlag(1).isClear[1]);
		Assert.False(stageIO.GetStageFlag(2).isClear[0]);

		TestGame.Start(true);
		stageIO = TestGame.Get<StageIO>("/ViewController/StageSelector");
		TestGame.Run(START, "frames 2", MODE_STAGE, "frames 2");
		// After a restart, act 1 shows stages 1, 2 and 12. Clearing the one at 546, 314 sets act
		// 2's first flag.
		Assert.Equal(new[] { "stage_01", "stage_02", "stage_12" },
			Textures("/ViewController/StageSelector").Where(n => n.StartsWith("stage_")));
		TestGame.Run("click 546 314", "frames 2");
		Scene.Find("/Referee").SendMessage("Goal");
		Assert.True(stageIO.GetStageFlag(2).isClear[0]);

		// Writing act 5 sets nothing: a fresh reader sees act 1 and act 2 as before and no flag
		// set in act 4.
		stageIO.Write(5, 1);
		StageIO read = new GameObject("read").AddComponent<StageIO>();
		read.Read();
		Assert.Equal(new[] { true, true, false }, read.GetStageFlag(1).isClear.Take(3));
		Assert.True(read.GetStageFlag(1).isClear[11]);
		Assert.Equal(new[] { true, false }, read.GetStageFlag(2).isClear.Take(2));
		Assert.DoesNotContain(true, read.GetStageFlag(4).isClear);
	}

	[Fact]
	public void StageTimesDefaultTo999_99AndComeBackExactly()
	{
		TestGame.Start();
		StageTimeIO io = new GameObject("io").AddComponent<StageTimeIO>();
		io.Read();
		// A time that was never written reads 999.99, here act 4 stage 12.
		Assert.Equal(999.99f, io.GetStageTime(4, 12));
		io.Write(2, 3, 12.5f);
		StageTimeIO read = new GameObject("read").AddComponent<StageTimeIO>();
		read.Read();
		// 12.5 comes back exactly through a new reader, and stage 2 of act 2 keeps the default.
		Assert.Equal(12.5f, read.GetStageTime(2, 3));
		Assert.Equal(999.99f, read.GetStageTime(2, 2));
	}

	[Fact]
	public void ScreenSizeChangeResizesEveryElement()
	{
		TestGame.Start();
		GameObject root = Scene.Find("/ViewController");
		GUITexture[] textures = root.GetComponentsInChildren<GUITexture>(true);
		GUIText[] texts = root.GetComponentsInChildren<GUIText>(true);
		Rect[] insets = textures.Select(t => t.pixelInset).ToArray();
		int[] sizes = texts.Select(t => t.fontSize).ToArray();
		// Halving the screen halves every inset and every font size, with font sizes using integer
		// division.
		TestGame.Run("screen 320 480", "frames 2");
		for (int i = 0; i < textures.Length; i++) {
			Rect r = insets[i];
			Assert.Equal(new Rect(r.x / 2, r.y / 2, r.width / 2, r.height / 2), textures[i].pixelInset);
		}
		for (int i = 0; i < texts.Length; i++) {
			Assert.Equal(sizes[i] / 2, texts[i].fontSize);
		}
		// The start button still works at half its old coordinates, 160, 55.
		TestGame.Run("click 160 55", "frames 2");
		Assert.True(Shown("/ViewController/ModeSelector"));
	}
}
