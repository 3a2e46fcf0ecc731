// Stands in for the native FenteLix server's project object: the kernel is the project file's text.
using System;
using System.Collections.Generic;
using System.IO;
using FenteLix;

namespace FenteLixServer
{
	public class Project : CLMProject
	{
		private string filename;
		private object kernel;
		private readonly Dictionary<int, string> hn = new Dictionary<int, string>();

		public void Dispose() { }

		public void LoadFile(string Filename)
		{
			kernel = File.ReadAllText(Filename);
			filename = Filename;
		}

		public void SetKernel(ref object vkernel) => kernel = vkernel;

		public void GetKernel(out object variant) => variant = kernel;

		public void Save() => File.WriteAllText(filename, Convert.ToString(kernel));

		public void GetObjectWrapped(out int @object) => @object = 0;

		public void PushUndo() { }

		public string GetHn(int idx) => hn.GetValueOrDefault(idx);

		public void SetHn(int idx, string bstr) => hn[idx] = bstr;
	}
}
