// Stands in for a document of the native FenteLix server: the connection point of its _ILMDocumentEvents.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using FenteLix;

namespace FenteLixServer
{
	public class Document : IConnectionPointContainer, IConnectionPoint, _ILMDocumentEvents_Event
	{
		private readonly Dictionary<int, _ILMDocumentEvents> sinks = new Dictionary<int, _ILMDocumentEvents>();
		private int lastCookie;
		private _ILMDocumentEvents_Event provider;

		private _ILMDocumentEvents_Event Provider => provider ??= (_ILMDocumentEvents_Event)Activator.CreateInstance(
			typeof(_ILMDocumentEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>().EventProvider, this);

		public event _ILMDocumentEvents_EventMouseMoveEventHandler EventMouseMove
		{
			add { Provider.EventMouseMove += value; }
			remove { Provider.EventMouseMove -= value; }
		}

		public (int x, int y)[] FireMouseMove() => sinks.Values.Select(sink =>
		{
			sink.EventMouseMove(out int x, out int y);
			return (x, y);
		}).ToArray();

		/// <summary>
		/// For an interface id other than _ILMDocumentEvents, this stub returns null without error,
		/// whereas the COM contract for FindConnectionPoint fails with CONNECT_E_NOCONNECTION.
		/// </summary>
		public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) =>
			ppCP = riid == typeof(_ILMDocumentEvents).GUID ? this : null;

		public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotImplementedException();

		public void GetConnectionInterface(out Guid pIID) => pIID = typeof(_ILMDocumentEvents).GUID;

		public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) => ppCPC = this;

		public void Advise(object pUnkSink, out int pdwCookie)
		{
			pdwCookie = ++lastCookie;
			sinks.Add(pdwCookie, (_ILMDocumentEvents)pUnkSink);
		}

		public void Unadvise(int dwCookie) => sinks.Remove(dwCookie);

		public void EnumConnections(out IEnumConnections ppEnum) => throw new NotImplementedException();
	}
}
