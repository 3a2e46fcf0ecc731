/*
 * Connects MouseMove handlers to the document's COM connection point. The interface event forwards
 * to add_EventMouseMove and remove_EventMouseMove, and ReleaseConnectionPoint, under a lock,
 * unadvises every sink cookie and then lets go of the point.
 */
using System.Runtime.InteropServices;

namespace FenteLix
{
	internal sealed partial class _ILMDocumentEvents_EventProvider
	{
		event _ILMDocumentEvents_EventMouseMoveEventHandler _ILMDocumentEvents_Event.EventMouseMove
		{
			add { add_EventMouseMove(value); }
			remove { remove_EventMouseMove(value); }
		}

		private void ReleaseConnectionPoint()
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					return;
				}
				foreach (_ILMDocumentEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
				}
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}
}
