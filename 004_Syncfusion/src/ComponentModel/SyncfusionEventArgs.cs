using System;

namespace Syncfusion.ComponentModel
{
	/// <summary>
	/// Base class for the event data of the controls.
	/// </summary>
	public class SyncfusionEventArgs : EventArgs
	{
		public SyncfusionEventArgs()
		{
		}
	}

	/// <summary>
	/// Marks whether a property of event data is written when the event is traced.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class TracePropertyAttribute : Attribute
	{
		private bool trace;

		public TracePropertyAttribute(bool trace)
		{
			this.trace = trace;
		}

		public bool TraceProperty
		{
			get { return trace; }
		}
	}
}
