using UnityEngine;

/// <summary>
/// Shares a text through the tweet page.
/// </summary>
public static class Twitter
{
	const string TweetURL = "https://twitter.com/intent/tweet?text=";

	public static void Tweet (string text)
	{
		Application.OpenURL (TweetURL + System.Uri.EscapeDataString (text));
	}
}
