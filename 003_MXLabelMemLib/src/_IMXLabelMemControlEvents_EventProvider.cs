/*
 * Links to a COM object's event source for the _IMXLabelMemControlEvents interface: the
 * constructor only stores the object as a connection point container, and Init then finds the
 * connection point and starts an empty sink helper list.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace MXLabelMemLib
{
	internal sealed partial class _IMXLabelMemControlEvents_EventProvider : _IMXLabelMemControlEvents_Event, IDisposable
	{
		public void Dispose()
		{
			this.Finalize();
			// Keeps the garbage collector from running Finalize a second time after Dispose has
			// called it.
			GC.SuppressFinalize(this);
		}

		private void Init()
		{
			// FindConnectionPoint looks up the event source by the ID of the event interface
			// the control exposes.
			Guid guid = typeof(_IMXLabelMemControlEvents).GUID;
			this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out this.m_ConnectionPoint);
			this.m_aEventSinkHelpers = new ArrayList();
		}


		public _IMXLabelMemControlEvents_EventProvider(object RCWtoConnect)
		{
			// The cast throws InvalidCastException when the object does not implement
			// IConnectionPointContainer.
			this.m_ConnectionPointContainer = (IConnectionPointContainer) RCWtoConnect;
		}

		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;
		private IConnectionPointContainer m_ConnectionPointContainer;
	}
}
