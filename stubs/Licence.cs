// Stands in for the native FenteLix server's licence object: it always refuses.
using FenteLix;

namespace FenteLixServer
{
	public class Licence : CLMLicence
	{
		public void Dispose() { }

		public void Init(string licfilename) { }

		public string GetLicenceeName() => "";

		public string GetLicenceeCompany() => "";

		public string GetSerialNumber() => "";

		public int GetDaysLeft() => 0;

		public string GetCode() => "";

		public int SetCode(string sig) => 0;

		public int IsValid(int allowReset) => 0;

		public int GetBatchMin() => 0;

		public int GetBatchMax() => 0;

		public int GetBatchNumber() => 0;

		public void SaveLastID() { }

		public string GetActivationKey() => "";
	}
}
