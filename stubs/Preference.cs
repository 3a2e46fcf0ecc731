// Stands in for the native FenteLix server's preferences: name=value settings in a file, recent files, browsers, bounds.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FenteLix;

namespace FenteLixServer
{
	public class Preference : CLMPreference
	{
		private const int HistoryLimit = 10;

		private string filename;
		private readonly Dictionary<string, string> settings = new Dictionary<string, string>();
		private readonly List<string> history = new List<string>();
		private readonly List<(string name, string path)> browsers = new List<(string name, string path)>();
		private (int max, int left, int top, int width, int height, double percentelem) bound;

		public void Dispose() { }

		public void Load(string newVal)
		{
			filename = newVal;
			if (File.Exists(newVal))
			{
				foreach (string[] pair in File.ReadLines(newVal).Select(l => l.Split('=', 2)).Where(p => p.Length == 2))
				{
					settings[pair[0]] = pair[1];
				}
			}
		}

		public void Save() => File.WriteAllLines(filename, settings.Select(s => s.Key + "=" + s.Value));

		public string GetSetting(string name, string defValue) => settings.GetValueOrDefault(name, defValue);

		public void SaveSetting(string name, string value) => settings[name] = value;

		public void SetKenelPreference(ref object var) { }

		public int GetNbHistoryFiles() => history.Count;

		public int GetHistoryLimit() => HistoryLimit;

		public string GetHistoryFile(int idx) => history[idx];

		public string GetHistoryFileTruncate(int idx) => Path.GetFileName(history[idx]);

		public void SetHistoryFile(string bstrFilename)
		{
			history.Remove(bstrFilename);
			history.Insert(0, bstrFilename);
			if (history.Count > HistoryLimit)
			{
				history.RemoveAt(HistoryLimit);
			}
		}

		public void RemoveHistoryFile(string bstrFilename) => history.Remove(bstrFilename);

		public void GetObjectWrapped(out int @object) => @object = 0;

		public void GetApplicationBound(out int max, out int left, out int top, out int width, out int height, out double percentelem) =>
			(max, left, top, width, height, percentelem) = bound;

		public void SetApplicationBound(int max, int left, int top, int width, int height, double percentelem) =>
			bound = (max, left, top, width, height, percentelem);

		public int GetBrowserCount() => browsers.Count;

		public void GetBrowser(int index, out string browserName, out string browserPath) =>
			(browserName, browserPath) = browsers[index];

		public void ClearBrowsers() => browsers.Clear();

		public void AddBrowser(string browserName, string browserPath) => browsers.Add((browserName, browserPath));

		public void SaveBrowsers() { }

		public void DeleteInstallerName() { }
	}
}
