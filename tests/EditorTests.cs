/*
 * Drives the stage editor end to end through TestGame command strings. Each editor test starts
 * with TestGame.Edit, then presses buttons by scene path and sends mouse commands at screen
 * pixels. At turns a world point on z = 0 into the main camera's pixel, so the helpers can aim at
 * grid points. Put always reopens the parts panel, picks a part and clicks once. Parts reads
 * StageRoot's children in order as name plus position, which is how most tests compare the stage
 * with an expected list. The last tests call the snapping, slider trimming, stage-root checks,
 * slot-name storage and compression helpers directly.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Issue #7: the stage editor, opened from the Launcher's title and mode select, driven by
/// clicks at screen pixels and the panels' buttons.
/// </summary>
public class EditorTests
{
	/// <summary>
	/// C is the prefix of every editor UI path used here, and ROOT is the object whose children are
	/// the placed parts.
	/// </summary>
	const string C = "/StageEditor/Canvas/", ROOT = "/StageEditor/StageRoot";

	/// <summary>The mouse command at the screen pixel of a world point on z = 0.</summary>
	static string At(string command, float x, float y)
	{
		// The pixel depends on where the main camera is now, so the same world point gives another
		// pixel after a pan or zoom. The invariant culture keeps the decimal separator a dot in
		// any locale.
		Vector3 p = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
		return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", command, p.x, p.y);
	}

	static void Put(string part, float x, float y)
	{
		// Picks the part by its button name and clicks once at the point. The pointer is snapped,
		// so 1.1, 3.1 puts the part at 1.0, 3.0.
		TestGame.Run("ui " + C + "MainPanel/Parts", "ui " + C + "PartsPanel/ContentsPanel/" + part, At("click", x, y));
	}

	static void Tool(string mode)
	{
		// Opens the tool panel and picks a mode by its button name, such as Move, Select,
		// Duplicate or Zoom in.
		TestGame.Run("ui " + C + "MainPanel/Tool", "ui " + C + "ToolPanel/" + mode);
	}

	static string[] Parts()
	{
		// Each entry is the name plus Vector3's default text with one decimal per axis, for
		// example Floor (1.0, 3.0, 0.0), listed in child order.
		return Scene.Children(Scene.Find(ROOT)).Select(o => o.name + " " + o.transform.position).ToArray();
	}

	static string Text(string path) { return TestGame.Get<Text>(C + path).text; }

	/// <summary>
	/// Counts every blip1 sound logged so far. Tests read it before and after an action because the
	/// editor plays it when it refuses that action.
	/// </summary>
	static int Blips() { return Engine.Log.Count(l => l.Contains("Sound: blip1")); }

	[Fact]
	public void EditOpensTheEditorAndExitReturnsToTitleWithoutTheStage()
	{
		TestGame.Edit();
		Assert.False(Scene.Find("/TitileCharacter").activeSelf);
		Assert.True(Scene.Find(C + "MainPanel").activeInHierarchy);
		Put("Floor", 1.1f, 3.1f);
		// Two frames let the exit finish. Afterwards the editor object is inactive and the Floor
		// placed earlier is gone, so leaving discards the stage.
		TestGame.Run("ui " + C + "MainPanel/Exit", "frames 2");
		Assert.True(Scene.Find("/TitileCharacter").activeSelf);
		Assert.False(Scene.Find("/StageEditor").activeSelf);
		Assert.Empty(Parts());
	}

	[Fact]
	public void PartsListsTheHeadingsAndPutPlacesThePartAtTheSnappedPointer()
	{
		TestGame.Edit();
		TestGame.Run("ui " + C + "MainPanel/Parts");
		var entries = Scene.Children(Scene.Find(C + "PartsPanel/ContentsPanel"));
		// There should be 22 part buttons, with four Text headings among them in the order shown.
		Assert.Equal(22, entries.Count(o => o.GetComponent<Button>() != null));
		Assert.Equal(new[] { "--- Floor ---", "--- Enemy ---", "--- Gimmick ---", "--- Goal ---" },
			entries.Where(o => o.GetComponent<Text>() != null).Select(o => o.GetComponent<Text>().text));
		// Dragging after choosing a part previews it before release. The info text shows the
		// snapped point, so 1.3, 3.2 becomes 1, 3.
		TestGame.Run("ui " + C + "PartsPanel/ContentsPanel/Floor", At("drag", 1.3f, 3.2f), "frames 1");
		Assert.Equal("Put mode", Text("MainPanel/ModeText"));
		Assert.Equal("X, Y : 1, 3", Text("MainPanel/InfoText"));
		TestGame.Run(At("release", 1.3f, 3.2f), "frames 1");
		// A put Pumpkin or Bouncing stays still, with nothing below it.
		Put("Pumpkin", 2.1f, 2.1f);
		// -1.9, 4.6 snaps toward zero on the half-unit grid, giving -1.5, 4.5.
		Put("Bouncing", -1.9f, 4.6f);
		TestGame.Run("frames 60");
		Assert.Equal(new[] { "Floor (1.0, 3.0, 0.0)", "Pumpkin (2.0, 2.0, 0.0)", "Bouncing (-1.5, 4.5, 0.0)" }, Parts());
	}

	[Fact]
	public void PutRefusesAPartOnAPartAndASecondGoal()
	{
		TestGame.Edit();
		Put("Floor", 1.1f, 3.1f);
		Put("Goal", 2.1f, 1.1f);
		int blips = Blips();
		// Goal is still the current part. The first click snaps to 1.5, 3, on the placed Floor,
		// and the second would add a second Goal. Each refusal plays one blip and places nothing.
		TestGame.Run(At("click", 1.6f, 3.1f), At("click", 3.1f, 4.1f));
		Assert.Equal(blips + 2, Blips());
		Assert.Equal(new[] { "Floor (1.0, 3.0, 0.0)", "Goal (2.0, 1.0, 0.0)" }, Parts());
	}

	[Fact]
	public void MoveDragsThePartToTheSnappedSpotShowingTheCube()
	{
		TestGame.Edit();
		Put("Floor", 1.1f, 3.1f);
		Tool("Move");
		// Press on the part, wait a frame, then drag. The transparent cube follows the snapped
		// drag point, so 2.2, 1.7 gives 2, 1.5.
		TestGame.Run(At("press", 1.1f, 3.1f), "frames 1", At("drag", 2.2f, 1.7f), "frames 1");
		GameObject cube = Scene.Find("/StageEditor/TransparentCube");
		Assert.True(cube.activeSelf);
		Assert.Equal(new Vector3(2, 1.5f, 0), cube.transform.position);
		TestGame.Run(At("release", 2.2f, 1.7f), "frames 1");
		// After release the cube hides, the Floor sits where the cube was, and its collider is
		// enabled.
		Assert.False(cube.activeSelf);
		Assert.Equal(new[] { "Floor (2.0, 1.5, 0.0)" }, Parts());
		Assert.True(Scene.Find(ROOT + "/Floor").GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void DuplicateDragsACopyButNotOfTheGoal()
	{
		TestGame.Edit();
		Put("Floor", 1.1f, 3.1f);
		Put("Goal", 2.1f, 1.1f);
		Tool("Duplicate");
		TestGame.Run(At("press", 1.1f, 3.1f), "frames 1", At("drag", 1.1f, 4.6f), "frames 1",
			At("release", 1.1f, 4.6f), "frames 1");
		int blips = Blips();
		// Pressing the Goal and releasing elsewhere is refused with one blip and adds no copy.
		TestGame.Run(At("press", 2.1f, 1.1f), "frames 1", At("release", 2.1f, 2.6f), "frames 1");
		Assert.Equal(blips + 1, Blips());
		// A click released on the next frame leaves the copy where it was clicked.
		TestGame.Run(At("click", 1.1f, 4.6f));
		// The list ends with two Floors at 1, 4.5: the dragged copy and the one made by clicking
		// on that copy.
		Assert.Equal(new[] { "Floor (1.0, 3.0, 0.0)", "Goal (2.0, 1.0, 0.0)", "Floor (1.0, 4.5, 0.0)", "Floor (1.0, 4.5, 0.0)" }, Parts());
	}

	[Fact]
	public void DeleteRemovesTheClickedTorchWhole()
	{
		TestGame.Edit();
		Put("Torch", 1.1f, 3.1f);
		Tool("Select");
		// Select shows the clicked part's name together with its grid point.
		TestGame.Run(At("click", 1.1f, 3.1f));
		Assert.Equal("Torch - X, Y : 1, 3", Text("MainPanel/InfoText"));
		Tool("Delete");
		// A click on a button that lies over the torch leaves it.
		Engine.PointerOverUI = true;
		TestGame.Run(At("click", 1.1f, 3.1f));
		Engine.PointerOverUI = false;
		// The first click was over UI and left the torch. The second removes the torch together
		// with its Barrel child, leaving StageRoot empty.
		Assert.Single(Parts());
		TestGame.Run(At("click", 1.1f, 3.1f));
		Assert.Empty(Parts());
	}

	[Fact]
	public void InformationOpensTheSlidersAndOkWritesTheTrimmedValues()
	{
		TestGame.Edit();
		Put("BatHorizontal", 1.1f, 3.1f);
		Put("Wall", 3.1f, 1.1f);
		Tool("Information");
		int blips = Blips();
		// A Wall has no settings, so the click blips and the info panel stays hidden.
		TestGame.Run(At("click", 3.1f, 1.1f));
		Assert.Equal(blips + 1, Blips());
		Assert.False(Scene.Find(C + "InfoPanel").activeSelf);
		TestGame.Run(At("click", 1.1f, 3.1f));
		var sliders = Scene.Children(Scene.Find(C + "InfoPanel")).Where(o => o.name.StartsWith("SliderPanel")).ToList();
		Assert.Equal(new[] { "SpeedX", "FlipPos", "CenterX" }, sliders.Select(o => o.transform.Find("NameText").GetComponent<Text>().text));
		// The path finds the first slider clone, SpeedX. After one frame all three value texts
		// show two decimals.
		TestGame.Run("slide " + C + "InfoPanel/SliderPanel(Clone)/Slider 0.5", "frames 1");
		Assert.Equal(new[] { "0.50", "1.50", "0.00" }, sliders.Select(o => o.transform.Find("ValueText").GetComponent<Text>().text));
		TestGame.Run("ui " + C + "InfoPanel/OKButton", "frames 1");
		// OK writes the trimmed value back to the part's component and leaves Information mode
		// current.
		Assert.Equal(0.5f, Scene.Find(ROOT + "/BatHorizontal").GetComponent<BatHorizontal>().SpeedX);
		Assert.Equal("Information mode", Text("MainPanel/ModeText"));
	}

	[Fact]
	public void SavedSlotLoadsWithItsNameAfterARestart()
	{
		TestGame.Edit();
		Put("Floor", 1.1f, 3.1f);
		// The slot 3 name is typed with a comma, a semicolon and a colon. These are stripped, so
		// after a restart with kept data it reads My stage one. Saving also switches the editor to
		// Move camera mode.
		TestGame.Run("ui " + C + "MainPanel/Save", "type " + C + "SavePanel/3/InputField My, st;age: one",
			"ui " + C + "SavePanel/3/Button");
		Assert.Equal("Move camera mode", Text("MainPanel/ModeText"));
		TestGame.Edit(keepData: true);
		Put("Wall", 2.1f, 1.1f);
		TestGame.Run("ui " + C + "MainPanel/Save");
		// Child index 3 of the save panel is taken as the row of slot 3.
		Assert.Equal("My stage one", Scene.Children(Scene.Find(C + "SavePanel"))[3].transform.Find("InputField").GetComponent<InputField>().text);
		// The load panel lists the slot under its saved name. Loading it replaces the Wall placed
		// since the restart with the saved Floor.
		TestGame.Run("ui " + C + "SavePanel/Cancel", "ui " + C + "MainPanel/Load", "ui " + C + "LoadPanel/My stage one/Button", "frames 1");
		Assert.Equal(new[] { "Floor (1.0, 3.0, 0.0)" }, Parts());
	}

	[Fact]
	public void PlayToAClearThenStopRestoresTheStage()
	{
		TestGame.Edit();
		Put("Floor", 0.1f, 0.6f);
		Put("Goal", 1.1f, 1.6f);
		Put("BatHorizontal", 3.1f, 4.1f);
		string[] before = Parts();
		TestGame.Run("ui " + C + "MainPanel/Play", "frames 1");
		Assert.True(Scene.Find(ROOT + "/SwitchFollowCameraOn") != null);
		// Floor sits at 0, 0.5 and Goal at 1, 1.5, and thirty frames of play reach STAGE CLEAR.
		// While playing, the first three entries no longer match the saved list.
		TestGame.Run("frames 30");
		Assert.Equal("STAGE CLEAR", Text("ResultPanel/Text"));
		Assert.True(TestGame.Logged("Sound: jingle"));
		Assert.NotEqual(before, Parts().Take(3).ToArray());
		TestGame.Run("ui " + C + "ResultPanel/Stop", "frames 1");
		Assert.True(Scene.Find(C + "MainPanel").activeSelf);
		// Stop brings back exactly the name and position list taken before Play.
		Assert.Equal(before, Parts());
	}

	[Fact]
	public void AHitShowsRetryWhichPlaysAgainFromTheSpawnPoint()
	{
		TestGame.Edit();
		Put("Floor", 0.1f, 0.6f);
		// A bat at 1.5, 1.5 hits her within fifteen frames, which brings up the result panel with
		// Retry enabled.
		Put("BatHorizontal", 1.6f, 1.6f);
		TestGame.Run("ui " + C + "MainPanel/Play", "frames 15");
		Assert.True(Scene.Find(C + "ResultPanel").activeSelf);
		Assert.True(TestGame.Get<Button>(C + "ResultPanel/RetryButton").interactable);
		// After Retry and 111 frames the play panel is back, and the player stands at x = 0 with
		// its controller enabled.
		TestGame.Run("ui " + C + "ResultPanel/Retry", "frames 111");
		Assert.True(Scene.Find(C + "PlayPanel").activeSelf);
		Assert.Equal(0f, Scene.Find("/Player").transform.position.x);
		Assert.True(Scene.Find("/Player").GetComponent<PlayerController>().enabled);
	}

	[Fact]
	public void CameraDragPansAndZoomMovesFourAlongZ()
	{
		TestGame.Edit();
		Tool("Camera");
		// Dragging 100 pixels right and up pans the camera. The info text shows its new x and y to
		// two decimals.
		TestGame.Run("press 320 480", "frames 1", "drag 420 580", "frames 1", "release 420 580", "frames 1");
		Vector3 cam = Scene.Find("/Main Camera").transform.position;
		Assert.Equal("X, Y : " + cam.x.ToString("F2") + ", " + cam.y.ToString("F2"), Text("MainPanel/InfoText"));
		Assert.True(cam.x < -0.5f && cam.y < 1.5f);
		Tool("Zoom in");
		// Two zoom-ins and one zoom-out leave the camera 4 further along z than it was after the
		// pan.
		TestGame.Run("click 320 480", "click 320 480");
		Tool("Zoom out");
		TestGame.Run("click 320 480");
		Assert.Equal(cam.z + 4, Scene.Find("/Main Camera").transform.position.z);
	}

	[Fact]
	public void PointerSnapsTowardZeroOnTheHalfUnitGrid()
	{
		TestGame.Edit();
		// Sets the mouse pixel directly. GetPos maps it back to the world and snaps each axis
		// toward zero in 0.5 steps, so 1.3 becomes 1 and 2.7 becomes 2.5.
		Engine.MousePosition = Camera.main.WorldToScreenPoint(new Vector3(1.3f, 2.7f, 0));
		Assert.Equal(new Vector3(1, 2.5f, 0), TrimmedMousePos.GetPos());
		Engine.MousePosition = Camera.main.WorldToScreenPoint(new Vector3(-1.3f, -0.7f, 0));
		// Negative values also go toward zero: -1.3 becomes -1 and -0.7 becomes -0.5, not -1.5 or
		// -1.
		Assert.Equal(new Vector3(-1, -0.5f, 0), TrimmedMousePos.GetPos());
	}

	[Fact]
	public void SliderValuesAreTrimmedTowardZeroByTheirStep()
	{
		TestGame.Edit();
		Put("BatHorizontal", 1.1f, 3.1f);
		Tool("Information");
		TestGame.Run(At("click", 1.1f, 3.1f));
		var sliders = Scene.Children(Scene.Find(C + "InfoPanel")).Where(o => o.name.StartsWith("SliderPanel")).ToList();
		// The generator sits on the StageEditor object and reads sliders by index: 1 is FlipPos
		// and 2 is CenterX, in the order shown earlier.
		InfoPanelGenerator generator = Scene.Find("/StageEditor").GetComponent<InfoPanelGenerator>();
		// A value already on its step stays.
		sliders[1].transform.Find("Slider").GetComponent<Slider>().value = 3f;
		Assert.Equal(3f, generator.GetTrimmedSliderValue(1), 4);
		// Setting Slider.value directly skips the UI. 7.37 trims to 7.3 and -3.7 trims to -3.5,
		// both toward zero.
		sliders[1].transform.Find("Slider").GetComponent<Slider>().value = 7.37f;
		sliders[2].transform.Find("Slider").GetComponent<Slider>().value = -3.7f;
		Assert.Equal(7.3f, generator.GetTrimmedSliderValue(1), 4);
		Assert.Equal(-3.5f, generator.GetTrimmedSliderValue(2), 4);
	}

	[Fact]
	public void StageRootChildrenAndTorchBarrelsAreRecognised()
	{
		TestGame.Edit();
		Put("Torch", 1.1f, 3.1f);
		GameObject torch = Scene.Find(ROOT + "/Torch"), barrel = torch.transform.Find("Barrel").gameObject;
		Assert.True(StageEditorUtil.IsStageRootChild(torch));
		// The torch's Barrel counts as a stage part even though it sits one level deeper.
		// StageRoot itself, an object outside it and null do not count.
		Assert.True(StageEditorUtil.IsStageRootChild(barrel));
		Assert.False(StageEditorUtil.IsStageRootChild(Scene.Find(ROOT)));
		Assert.False(StageEditorUtil.IsStageRootChild(Scene.Find("/Player/girl")));
		Assert.False(StageEditorUtil.IsStageRootChild(null));
		Assert.True(StageEditorUtil.IsTorch(barrel));
		Assert.False(StageEditorUtil.IsTorch(torch));
		// IsTorch(barrel) turns false once its parent is no longer named Torch, and it is false
		// for the torch object itself.
		torch.name = "Floor";
		Assert.False(StageEditorUtil.IsTorch(barrel));
	}

	[Fact]
	public void SlotNamesLoseSeparatorsAndLineBreaks()
	{
		TestGame.Start();
		EditStageNameIO io = new GameObject("io").AddComponent<EditStageNameIO>();
		// The separators , ; : and the CR LF pair are removed from the stored name. A second
		// component reading the saved names gets each slot's name back.
		io.WriteName(1, "a,b;c:d\r\ne");
		io.WriteName(2, "f");
		EditStageNameIO read = new GameObject("read").AddComponent<EditStageNameIO>();
		read.ReadName();
		Assert.Equal("abcde", read.GetStageName(1));
		Assert.Equal("f", read.GetStageName(2));
	}

	[Fact]
	public void CompressedTextRoundTripsAndBadInputGivesNull()
	{
		// 300 copies of a JSON-like fragment with a non-ASCII character and angle brackets make a
		// long, repetitive text that compression must shrink.
		string text = string.Concat(Enumerable.Repeat("{\"name\":\"床\",\"x\":1.5}<>", 300));
		string packed = CompressText.GetCompressedBase64String(text);
		Assert.True(packed.Length < text.Length);
		Assert.Equal(text, CompressText.GetTextFromCompressedBase64String(packed));
		// A string that is not base64 gives null instead of throwing.
		Assert.Null(CompressText.GetTextFromCompressedBase64String("not base64!"));
	}
}
