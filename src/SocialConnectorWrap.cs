using UnityEngine;
using System;

// SNSへのシェアのラッパー
public class SocialConnectorWrap : MonoBehaviour
{
	/// <summary>
	/// There is no share sheet here, so the tweet page for the text and URL is opened instead.
	/// </summary>
	public static void Share(string text, string url)
	{
		string tweetUrl = "https://twitter.com/intent/tweet?text=" + Uri.EscapeDataString(text)
			+ "&url=" + Uri.EscapeDataString(url);
		Application.OpenURL(tweetUrl);
	}
}
