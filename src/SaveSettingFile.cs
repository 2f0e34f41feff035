using System.Collections.Generic;
using System.IO;

/// <summary>
/// Keeps int settings as key=value lines in one text file, written on every Save, so they survive a
/// restart.
/// </summary>
public class SaveSettingFile
{
	string path;
	Dictionary<string, int> values = new Dictionary<string, int> ();

	public SaveSettingFile (string fileName)
	{
		path = fileName;
		if (!File.Exists (path)) {
			return;
		}
		foreach (string line in File.ReadAllLines (path)) {
			int separator = line.IndexOf ('=');
			int value;
			if (separator > 0 && int.TryParse (line.Substring (separator + 1), out value)) {
				values [line.Substring (0, separator)] = value;
			}
		}
	}

	public void Save (string key, int value)
	{
		values [key] = value;
		write ();
	}

	public int Load (string key, int defaultValue)
	{
		int value;
		return values.TryGetValue (key, out value) ? value : defaultValue;
	}

	public void ResetSave ()
	{
		values.Clear ();
		write ();
	}

	void write ()
	{
		List<string> lines = new List<string> ();
		foreach (KeyValuePair<string, int> pair in values) {
			lines.Add (pair.Key + "=" + pair.Value);
		}
		File.WriteAllLines (path, lines);
	}
}
