using System;

namespace Syncfusion.Windows.Forms
{
	/// <summary>
	/// Arguments for notifying that a popup has be closed.
	/// </summary>
	public sealed class PopupClosedEventArgs : Syncfusion.ComponentModel.SyncfusionEventArgs
	{
		/// <summary>
		/// This field is set only in the constructor and exposed read-only, so handlers cannot
		/// change the reported close type.
		/// </summary>
		private PopupCloseType popupCloseType;

		/// <summary>
		/// Initializes a new instance of the <see cref="PopupClosedEventArgs"/> class.
		/// </summary>
		/// <param name="popupCloseType">Type of the popup close.</param>
		public PopupClosedEventArgs(PopupCloseType popupCloseType)
		{
			this.popupCloseType = popupCloseType;
		}

		/// <summary>
		/// Gets the type of popup close.
		/// </summary>
		/// <value>Type of popup close.</value>
		[Syncfusion.ComponentModel.TraceProperty(true)]
		public PopupCloseType PopupCloseType
		{
			get
			{
				return this.popupCloseType;
			}
		}
	}
}
