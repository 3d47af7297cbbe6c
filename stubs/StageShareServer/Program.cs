// Stands in for the stage-share web server (PutStage, GetStageList, GetStageData); stages are kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

WebApplication app = WebApplication.CreateBuilder(args).Build();
List<Stage> stages = new List<Stage>();

// The game names its own host; requests reach here through HTTP_PROXY, so only the path is matched.
app.MapPost("/PutStage", async (HttpRequest request) => {
	IFormCollection form = await ReadForm(request);
	foreach (string field in new[] { "cryptedKey", "ownerName", "stageName", "stageDataText" }) {
		if (string.IsNullOrEmpty(form[field])) {
			return "Failure : " + field + " is missing.";
		}
	}
	// The cryptedKey can't be checked here (there is no private key); it is only required.
	string dataText = form["stageDataText"];
	Stage stage = new Stage {
		key = Guid.NewGuid().ToString("N"),
		ownerName = form["ownerName"],
		stageName = form["stageName"],
		stageDataKey = Guid.NewGuid().ToString("N"),
		dataSize = Encoding.UTF8.GetByteCount(dataText),
		date = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
		starCount = 0,
		dataText = dataText,
	};
	lock (stages) {
		stages.Add(stage);
	}
	return "Success";
});

app.MapMethods("/GetStageList", new[] { "GET", "POST" }, async (HttpRequest request) => {
	IFormCollection form = await ReadForm(request);
	bool isOrderBySize = IsTrue(form["isOrderBySize"]) && !IsTrue(form["isOrderByDate"]);
	bool isStageName = IsTrue(form["isStageName"]);
	bool isOwnerName = IsTrue(form["isOwnerName"]);
	string inputText = form["inputText"];

	Stage[] list;
	lock (stages) {
		// Reversed first so that, on equal values, the newer stage comes first.
		IEnumerable<Stage> found = Enumerable.Reverse(stages);
		if (!string.IsNullOrEmpty(inputText) && (isStageName || isOwnerName)) {
			found = found.Where(s => (isStageName && s.stageName.Contains(inputText, StringComparison.OrdinalIgnoreCase))
				|| (isOwnerName && s.ownerName.Contains(inputText, StringComparison.OrdinalIgnoreCase)));
		}
		found = isOrderBySize ? found.OrderByDescending(s => s.dataSize) : found.OrderByDescending(s => s.date);
		list = found.ToArray();
	}
	return Results.Json(list.Select(s => new {
		key = s.key, ownerName = s.ownerName, stageName = s.stageName, stageDataKey = s.stageDataKey,
		dataSize = s.dataSize, date = s.date, starCount = s.starCount,
	}));
});

app.MapPost("/GetStageData", async (HttpRequest request) => {
	IFormCollection form = await ReadForm(request);
	string stageDataKey = form["stageDataKey"];
	lock (stages) {
		Stage stage = stages.FirstOrDefault(s => s.stageDataKey == stageDataKey);
		return stage != null ? stage.dataText : "Failure : unknown stageDataKey.";
	}
});

app.Run();

static async Task<IFormCollection> ReadForm(HttpRequest request)
{
	return request.HasFormContentType ? await request.ReadFormAsync() : FormCollection.Empty;
}

static bool IsTrue(string value)
{
	return bool.TryParse(value, out bool result) && result;
}

class Stage
{
	public string key;
	public string ownerName;
	public string stageName;
	public string stageDataKey;
	public int dataSize;
	public long date;
	public int starCount;
	public string dataText;
}
