// Stands in for the native FenteLix server's application utilities: pages are plain HTML of the kernel's text.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using FenteLix;

namespace FenteLixServer
{
	public class AppUtil : CLMAppUtil
	{
		private string folder = "";

		public void Dispose() { }

		public void Init(string path) => folder = path;

		public void CreateWebPage(ref object vkernel, string bstrFilename) =>
			File.WriteAllText(Path.Combine(folder, bstrFilename), "<html><body><pre>" + WebUtility.HtmlEncode(Convert.ToString(vkernel)) + "</pre></body></html>");

		public void ViewInBrowser(ref object vkernel, string bstrBrowser) => ViewPageInBrowser(ref vkernel, bstrBrowser, "preview.html");

		public void ViewPageInBrowser(ref object vkernel, string bstrBrowser, string bstrFileNameHTML)
		{
			CreateWebPage(ref vkernel, bstrFileNameHTML);
			Process.Start(bstrBrowser, Path.GetFullPath(Path.Combine(folder, bstrFileNameHTML))).Dispose();
		}

		public string GetPageThumbnailFilename(string bstrfilein) => "";

		public void ClearAllThumbnails(string bstrpath) { }

		public void ValidQuicktimeAndOS() { }

		public int FindMainInstance(string windowname, string exename, int callerhwnd) =>
			Process.GetProcessesByName(Path.GetFileNameWithoutExtension(exename)).Select(p => p.Id).FirstOrDefault(id => id != Environment.ProcessId);

		public void SendDocumentToInstance(int srchwnd, int desthwnd, string document) { }
	}
}
