/*
 * Holds one on-screen word. inputtingWord starts equal to originalWord and shrinks as keys are
 * typed; id, frameWidth and startTypeTime keep their defaults in the constructor.
 */
using System.Collections.Generic;

/// <summary>
/// 画面に出ているワードの枠
/// </summary>
public class WordFrame
{
	public string originalWord;
	public string inputtingWord;
	public string japWord;
	public int id;
	public List<string> initials;
	public float frameWidth;
	public float startTypeTime;

	public WordFrame (string original, string jap, List<string> _initials)
	{
		originalWord = original;
		inputtingWord = original;
		japWord = jap;
		initials = _initials;
	}
}
