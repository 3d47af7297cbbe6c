/*
 * Drives the stage editor's Share panel against a separate server process by pressing its UI
 * through TestGame commands. xUnit builds one Server for the class and hands it to each test's
 * constructor, which calls Start; Start launches the process only when none is running, so one run
 * serves every test until a test calls Stop, and the next constructor then starts it again. After
 * a request, Wait steps the engine in real time until the "Please wait" dialog changes, and the
 * tests then read the dialog text or the listed entries. Stage and owner names carry a Unique
 * suffix because the server keeps what earlier tests put.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Issue #8: the Share panel puts the stage on the stand-in server, lists the shared stages and
/// loads one. The server runs as a child process on a free loopback port; the game keeps its own
/// host name and reaches the server through HTTP_PROXY, set before the process's first request.
/// </summary>
public class ShareTests : IClassFixture<ShareTests.Server>
{
	/// <summary>
	/// LIST holds the listed StageInfoPanel entries as well as the cloned search panel that SEARCH
	/// points into.
	/// </summary>
	const string C = "/StageEditor/Canvas/", LIST = C + "StageListPanel/ContentsPanel/";
	const string SEARCH = LIST + "StageSearchPanel(Clone)/";
	readonly Server server;

	public ShareTests(Server server)
	{
		this.server = server;
		server.Start();
	}

	public sealed class Server : IDisposable
	{
		readonly string url;
		Process process;

		public Server()
		{
			// Binding port 0 makes the OS choose a free port; the listener is stopped at once so
			// that the server can bind the same port.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			url = "http://" + IPAddress.Loopback + ":" + ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			// Both spellings are set, and the no_proxy pair is cleared, so that no exception list
			// in the environment sends the game's requests past the proxy.
			Environment.SetEnvironmentVariable("http_proxy", url);
			Environment.SetEnvironmentVariable("HTTP_PROXY", url);
			Environment.SetEnvironmentVariable("no_proxy", null);
			Environment.SetEnvironmentVariable("NO_PROXY", null);
			// Kills the child process at process exit as well, in case Dispose is never reached.
			AppDomain.CurrentDomain.ProcessExit += (s, e) => Stop();
		}

		public int Port { get { return new Uri(url).Port; } }

		/// <summary>The server's build: next to this one (artifacts layout) or in its project's bin.</summary>
		static string Dll()
		{
			// Trimming the trailing separator makes dir the last folder itself, so Parent really
			// steps one level up.
			DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd('/', '\\'));
			string tail = Path.Combine(dir.Parent.Parent.Name, dir.Parent.Name, dir.Name);
			// First guess is a sibling build: with a base of ".../bin/Tests/debug", this gives
			// ".../bin/StageShareServer/debug/StageShareServer.dll".
			string path = Path.Combine(dir.Parent.Parent.FullName, "StageShareServer", dir.Name, "StageShareServer.dll");
			// Otherwise each ancestor is tried for stubs/StageShareServer/<tail>, stopping at the
			// first file that exists or after the root.
			for (DirectoryInfo up = dir; !File.Exists(path) && up != null; up = up.Parent) {
				path = Path.Combine(up.FullName, "stubs", "StageShareServer", tail, "StageShareServer.dll");
			}
			Assert.True(File.Exists(path), "StageShareServer.dll not built (ProjectReference in the test csproj)");
			return path;
		}

		public void Start()
		{
			if (process != null) {
				return;
			}
			// DOTNET_HOST_PATH names the host when it is set, and "dotnet" on the PATH is used
			// otherwise; both streams are redirected and read asynchronously, so the child cannot
			// block on a full pipe.
			ProcessStartInfo info = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
			info.ArgumentList.Add(Dll());
			info.ArgumentList.Add("--urls");
			info.ArgumentList.Add(url);
			process = Process.Start(info);
			process.BeginOutputReadLine();
			process.BeginErrorReadLine();
			// Polls every 50 ms, and a successful connection means the server listens; the test
			// fails after 15 s or as soon as the process has exited.
			for (Stopwatch clock = Stopwatch.StartNew(); ; Thread.Sleep(50)) {
				try {
					using (new TcpClient(IPAddress.Loopback.ToString(), Port)) {
						return;
					}
				} catch (SocketException) {
					Assert.True(clock.ElapsedMilliseconds < 15000 && !process.HasExited, "share server did not start");
				}
			}
		}

		public void Stop()
		{
			if (process != null) {
				// Kill(true) ends the whole process tree; an InvalidOperationException is ignored,
				// so Stop still disposes and clears the field.
				try { process.Kill(true); process.WaitForExit(5000); } catch (InvalidOperationException) { }
				process.Dispose();
				// A null process lets the next Start launch a new server.
				process = null;
			}
		}

		public void Dispose() { Stop(); }
	}

	static string Msg { get { return TestGame.Get<Text>(C + "DialogPanel/MsgText").text; } }

	static bool OkEnabled { get { return TestGame.Get<Button>(C + "DialogPanel/OKButton").interactable; } }

	/// <summary>Runs frames in real time until the waiting dialog is gone or changed.</summary>
	static void Wait()
	{
		GameObject dialog = Scene.Find(C + "DialogPanel");
		// Stops when the dialog is hidden, when its text no longer says "Please wait", or after 10
		// s; it asserts nothing, so callers check Msg. Each pass steps the engine and sleeps 5 ms
		// so that the reply has real time to arrive.
		for (Stopwatch clock = Stopwatch.StartNew(); dialog.activeSelf && Msg.Contains("Please wait")
			&& clock.ElapsedMilliseconds < 10000; Thread.Sleep(5)) {
			Engine.Step();
		}
	}

	/// <summary>OK on the dialog first, when it is shown, as a user would.</summary>
	static void Part(string part, int y)
	{
		TestGame.Run("ui " + C + "DialogPanel/OKButton", "ui " + C + "MainPanel/Parts", "ui " + C + "PartsPanel/ContentsPanel/" + part, "click 320 " + y, "frames 2");
	}

	static void Put(string owner, string stage)
	{
		// Does not wait for the answer, so callers can check the "Please wait" state before
		// calling Wait.
		TestGame.Run("ui " + C + "DialogPanel/OKButton", "ui " + C + "MainPanel/Share", "ui " + C + "SharePanel/PutStageButton",
			"type " + C + "PutStagePanel/OwnerNameInputField " + owner,
			"type " + C + "PutStagePanel/StageNameInputField " + stage, "ui " + C + "PutStagePanel/Put");
	}

	static void List()
	{
		TestGame.Run("ui " + C + "DialogPanel/OKButton", "ui " + C + "MainPanel/Share", "ui " + C + "SharePanel/GetStageListButton");
		Wait();
	}

	/// <summary>"name owner" of each listed stage, top to bottom.</summary>
	static string[] Entries()
	{
		// Only StageInfoPanel children count, and a higher local y is nearer the top, so an entry
		// at y 0 comes before one at y -100.
		return Scene.Children(Scene.Find(LIST)).Where(o => o.name.StartsWith("StageInfoPanel"))
			.OrderByDescending(o => o.transform.localPosition.y)
			.Select(o => o.transform.Find("StageNameText").GetComponent<Text>().text + " "
				+ o.transform.Find("OwnerNameText").GetComponent<Text>().text).ToArray();
	}

	/// <summary>
	/// Eight hex characters of a new GUID keep names distinct between tests and runs.
	/// </summary>
	static string Unique() { return Guid.NewGuid().ToString("N").Substring(0, 8); }

	[Fact]
	public void PutWithANameUnderThreeCharactersShowsTheError()
	{
		TestGame.Edit();
		Put("ab", "stage");
		Assert.Contains("at least 3 characters", Msg);
		Put("owner", "ab");
		Assert.Contains("at least 3 characters", Msg);
		Assert.True(OkEnabled);
	}

	[Fact]
	public void PutWaitsThenShowsTheServersAnswerWithOkEnabled()
	{
		TestGame.Edit();
		Part("Wall", 600);
		Put("alice", "wall" + Unique());
		Assert.Contains("Please wait", Msg);
		Assert.False(OkEnabled);
		Wait();
		Assert.Equal("Receive response from server.\nSuccess", Msg);
		Assert.True(OkEnabled);
	}

	[Fact]
	public void GetStageListShowsTheStagesNewestFirstWithSearchAndCancel()
	{
		string id = Unique();
		TestGame.Edit();
		Part("Wall", 600);
		Put("old" + id, "first" + id);
		Wait();
		Part("Coin", 400);
		Put("new" + id, "second" + id);
		Wait();
		List();
		Assert.True(Scene.Find(C + "StageListPanel").activeSelf);
		// Take(2) because stages put by other tests stay listed; newest first puts the second put
		// above the first.
		Assert.Equal(new[] { "second" + id + " new" + id, "first" + id + " old" + id }, Entries().Take(2));
		GameObject top = Scene.Children(Scene.Find(LIST)).OrderByDescending(o => o.transform.localPosition.y)
			.First(o => o.name.StartsWith("StageInfoPanel"));
		Assert.Matches(@"^Size : [1-9]\d*$", top.transform.Find("DataSizeText").GetComponent<Text>().text);
		Assert.Equal("Star : 0", top.transform.Find("StarCountText").GetComponent<Text>().text);
		DateTime date = DateTime.Parse(top.transform.Find("DateText").GetComponent<Text>().text);
		Assert.InRange((DateTime.UtcNow - date).TotalMinutes, -1, 1);
		Assert.NotNull(Scene.Find(SEARCH + "SearchButton"));
		TestGame.Run("ui " + LIST + "Cancel");
		Assert.True(Scene.Find(C + "MainPanel").activeSelf);
		Assert.Equal("Move camera mode", TestGame.Get<Text>(C + "MainPanel/ModeText").text);
	}

	[Fact]
	public void SearchByStageNameOrOwnerFiltersTheList()
	{
		string id = Unique();
		TestGame.Edit();
		Part("Wall", 600);
		Put("carol" + id, "tower" + id);
		Wait();
		Put("dave" + id, "castle" + id);
		Wait();
		List();
		// "TOWER" still finds "tower" plus the suffix, so this search has to ignore case.
		TestGame.Run("ui " + SEARCH + "StageNameToggle", "type " + SEARCH + "InputField TOWER" + id, "ui " + SEARCH + "SearchButton");
		Wait();
		Assert.Equal(new[] { "tower" + id + " carol" + id }, Entries());
		// The stage name toggle is pressed again to turn it off before the owner toggle is turned
		// on.
		TestGame.Run("ui " + SEARCH + "StageNameToggle", "ui " + SEARCH + "OwnerNameToggle", "type " + SEARCH + "InputField dave" + id,
			"ui " + SEARCH + "SearchButton");
		Wait();
		Assert.Equal(new[] { "castle" + id + " dave" + id }, Entries());
	}

	[Fact]
	public void GetOfAnEntryLoadsThatStageInCameraMode()
	{
		string id = Unique();
		TestGame.Edit();
		Part("Wall", 600);
		Put("erin" + id, "walls" + id);
		Wait();
		// The Coin is placed after the put, so a load that replaces the editor's parts must leave
		// only the Wall.
		Part("Coin", 400);
		List();
		TestGame.Run("ui " + SEARCH + "OwnerNameToggle", "type " + SEARCH + "InputField erin" + id, "ui " + SEARCH + "SearchButton");
		Wait();
		TestGame.Run("ui " + LIST + "StageInfoPanel(Clone)/GetButton");
		Wait();
		TestGame.Run("frames 1");
		Assert.Equal(new[] { "Wall" }, Scene.Children(Scene.Find("/StageEditor/StageRoot")).Select(o => o.name));
		Assert.True(Scene.Find(C + "MainPanel").activeSelf);
		Assert.Equal("Move camera mode", TestGame.Get<Text>(C + "MainPanel/ModeText").text);
	}

	[Fact]
	public void WithTheServerStoppedEachRequestEndsInAFailureDialog()
	{
		TestGame.Edit();
		Part("Wall", 600);
		// Nothing listens on the port afterwards, so each request below fails; the next test's
		// constructor starts the server again.
		server.Stop();
		Put("frank", "stage");
		Wait();
		Assert.StartsWith("Receive response from server.\nFailure", Msg);
		List();
		Assert.StartsWith("ERROR : \nFailure", Msg);
		// Called directly because the failed list has no entry with a Get button.
		Scene.Find("/StageEditor").GetComponent<StageEditor>().GetStageData("none");
		Wait();
		Assert.StartsWith("ERROR : \nFailure", Msg);
		Assert.True(OkEnabled);
	}

	[Fact]
	public void AFailureOrEmptyAnswerShowsAnErrorAndASilentServerTimesOut()
	{
		TestGame.Edit();
		List();
		TestGame.Run("ui " + SEARCH + "StageNameToggle", "type " + SEARCH + "InputField no-such-" + Unique(), "ui " + SEARCH + "SearchButton");
		Wait();
		Assert.Equal("ERROR : \nResponse data count is zero.", Msg);
		Scene.Find("/StageEditor").GetComponent<StageEditor>().GetStageData("none");
		Wait();
		Assert.StartsWith("ERROR : \nFailure : unknown", Msg);
		server.Stop();
		// Accepts connections on the server's port but never answers, so only the game's own
		// timeout can end the request within the 1600 frames.
		TcpListener silent = new TcpListener(IPAddress.Loopback, server.Port);
		silent.Start();
		try {
			Scene.Find("/StageEditor").GetComponent<StageEditor>().GetStageData("none");
			TestGame.Run("frames 1600");
			Assert.Equal("ERROR : \nFailure : TimeOut", Msg);
		} finally {
			// Frees the port so that the next Start can bind it.
			silent.Stop();
		}
	}

	[Fact]
	public void PutValidationRejectsNullNamesAndNullDataAndAcceptsThreeCharacters()
	{
		TestGame.Edit();
		ShareStage share = Scene.Find("/StageEditor").GetComponent<ShareStage>();
		// Called directly to reach the null checks, which the input fields cannot produce.
		share.PutStage(null, "stage", "data");
		Assert.Contains("Input name is null.", Msg);
		share.PutStage("owner", null, "data");
		Assert.Contains("Input name is null.", Msg);
		share.PutStage("owner", "stage", null);
		Assert.Contains("Stage data is null.", Msg);
		share.PutStage("abc", "xyz", "data");
		Assert.Contains("Please wait", Msg);
		// Lets the accepted put finish before the next test starts.
		Wait();
	}
}
