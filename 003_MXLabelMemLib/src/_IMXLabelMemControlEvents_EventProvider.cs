using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace MXLabelMemLib
{
	internal sealed partial class _IMXLabelMemControlEvents_EventProvider : _IMXLabelMemControlEvents_Event, IDisposable
	{
		// Implemented methods
		public void Dispose()
		{
			this.Finalize();
			GC.SuppressFinalize(this);
		}

		// Methods
		private void Init()
		{
			IConnectionPoint ppCP = null;
			// FindConnectionPoint looks up the event source by this interface ID, so the bytes
			// must match the event interface the control exposes.
			Guid guid = new Guid(new byte[] { 
				0x6d, 0xb3, 0xef, 120, 0xe2, 0x1c, 0x8b, 0x45, 0xa4, 0xeb, 0x84, 0x4b, 0x13, 0, 0xc6, 40
			 });
			this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out ppCP);
			this.m_ConnectionPoint = (IConnectionPoint) ppCP;
			// The sink list stays null until Init runs.
			this.m_aEventSinkHelpers = new ArrayList();
		}


		public _IMXLabelMemControlEvents_EventProvider(object RCWtoConnect)
		{
			// The cast throws if the object is not a connection point container.
			this.m_ConnectionPointContainer = (IConnectionPointContainer) RCWtoConnect;
		}

		// Fields
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;
		private IConnectionPointContainer m_ConnectionPointContainer;
	}
}
