using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// The four colours of a border, one a side.
	/// </summary>
	public struct BorderColors
	{
		/// <summary>
		/// A sunken frame in the control colours: dark on the left and top, light on the right and
		/// bottom.
		/// </summary>
		public static readonly BorderColors Default = new BorderColors(SystemColors.ControlDarkDark, SystemColors.ControlDarkDark, SystemColors.Control, SystemColors.Control);

		private Color left;
		private Color top;
		private Color right;
		private Color bottom;

		public BorderColors(Color left, Color top, Color right, Color bottom)
		{
			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
		}

		public Color Left
		{
			get { return left; }
		}

		public Color Top
		{
			get { return top; }
		}

		public Color Right
		{
			get { return right; }
		}

		public Color Bottom
		{
			get { return bottom; }
		}
	}

	/// <summary>
	/// Which button of the GroupBar is hot or pushed.
	/// </summary>
	public enum ButtonsState
	{
		noButtons,
		None,
		GroupBarItemPushed,
		ScrollUpPushed,
		ScrollUpHot,
		ScrollDownPushed,
		ScrollDownHot,
		DropDownButtonHot,
		DropDownButtonPushed
	}

	public enum TextAlignment
	{
		Left,
		Center,
		Right
	}

	public enum GroupLayout
	{
		Vertical
	}

	public enum PopupResizeMode
	{
		Both
	}

	public delegate void GroupBarItemEventHandler(object sender, GroupBarItemEventArgs args);
	public delegate void GroupBarItemSelectionChangingEventHandler(object sender, GroupBarItemSelectionChangingEventArgs args);
	public delegate void GroupItemRenamedEventHandler(object sender, GroupItemRenamedEventArgs args);
	public delegate void ProvideGroupBarItemBrushEventHandler(object sender, ProvideGroupBarItemBrushEventArgs args);
	public delegate void NavigationPaneDropDownClickEventHandler(object sender, NavigationPaneDropDownClickEventArgs args);
	public delegate void RenameCompleteEventHandler(object sender, RenameCompleteEventArgs args);

	/// <summary>
	/// Data of a renamed GroupBar item.
	/// </summary>
	public class GroupItemRenamedEventArgs : EventArgs
	{
		private int index;
		private string oldName;
		private string newName;

		public GroupItemRenamedEventArgs(int index, string oldName, string newName)
		{
			this.index = index;
			this.oldName = oldName;
			this.newName = newName;
		}

		public int Index
		{
			get { return index; }
		}

		public string OldName
		{
			get { return oldName; }
		}

		public string NewName
		{
			get { return newName; }
		}
	}

	/// <summary>
	/// Data of a finished in-place rename; NewName is null when it was cancelled.
	/// </summary>
	public class RenameCompleteEventArgs : EventArgs
	{
		private string newName;

		public RenameCompleteEventArgs()
		{
		}

		public string NewName
		{
			get { return newName; }
			set { newName = value; }
		}
	}

	/// <summary>
	/// Lets a designer find the group under a point.
	/// </summary>
	public interface IGroupBarDesignerInvoke
	{
		int GetGroupAtLocation(Point pt);
	}

	/// <summary>
	/// A container that draws scroll buttons for its client.
	/// </summary>
	public interface IIntegratedScrollContainer
	{
		void InvalidateUpScrollButton();
		void InvalidateDownScrollButton();
		bool HandleScrollButtonDown(Point pt);
		bool HandleScrollButtonUp(Point pt);
	}

	/// <summary>
	/// A client that lets its container scroll it.
	/// </summary>
	public interface IIntegratedScrollClient
	{
		bool IsUpScrollButtonEnabled();
		bool IsDownScrollButtonEnabled();
		void UpScrollButtonPressed();
		void DownScrollButtonPressed();
	}

	/// <summary>
	/// Builds and shows a context menu whose items are named by their text.
	/// </summary>
	public interface IContextMenuProvider
	{
		void InitializeContextMenu();
		void SetVisualStyle(VisualStyle style);
		void ShowContextMenu(Control control, Point pt);
		void AddContextMenuItem(string text, EventHandler handler);
		void AddContextMenuItem(string parent, string text, EventHandler handler);
		void SetContextMenuItemImage(string text, ImageList imageList, int index);
		void SetContextMenuItemEnabled(string text, bool enabled);
		void SetContextMenuItemChecked(string text, bool check);
		bool GetContextMenuItemChecked(string text);
		void SetContextMenuItemSeparator(string text, bool separator);
	}

	/// <summary>
	/// An item of a provider's context menu; it is the sender of the item's click handler.
	/// </summary>
	public class ContextMenuItem : ToolStripMenuItem
	{
		private IContextMenuProvider provider;

		public ContextMenuItem()
		{
		}

		public string ContextMenuItemText
		{
			get { return Text; }
			set { Text = value; }
		}

		public IContextMenuProvider ContextMenuProvider
		{
			get { return provider; }
			set { provider = value; }
		}
	}

	/// <summary>
	/// A context menu provider over a ContextMenuStrip.
	/// </summary>
	internal class ContextMenuStripProvider : IContextMenuProvider
	{
		private ContextMenuStrip menu = new ContextMenuStrip();

		public void InitializeContextMenu()
		{
			menu.Items.Clear();
		}

		public void SetVisualStyle(VisualStyle style)
		{
		}

		public void ShowContextMenu(Control control, Point pt)
		{
			menu.Show(control, pt);
		}

		public void AddContextMenuItem(string text, EventHandler handler)
		{
			AddContextMenuItem(null, text, handler);
		}

		public void AddContextMenuItem(string parent, string text, EventHandler handler)
		{
			ContextMenuItem item = new ContextMenuItem();
			item.ContextMenuItemText = text;
			item.ContextMenuProvider = this;
			if (handler != null)
				item.Click += handler;
			ToolStripMenuItem parentItem = Find(parent);
			if (parentItem != null)
				parentItem.DropDownItems.Add(item);
			else
				menu.Items.Add(item);
		}

		public void SetContextMenuItemImage(string text, ImageList imageList, int index)
		{
			ToolStripMenuItem item = Find(text);
			if (item != null)
				item.Image = imageList.Images[index];
		}

		public void SetContextMenuItemEnabled(string text, bool enabled)
		{
			ToolStripMenuItem item = Find(text);
			if (item != null)
				item.Enabled = enabled;
		}

		public void SetContextMenuItemChecked(string text, bool check)
		{
			ToolStripMenuItem item = Find(text);
			if (item != null)
				item.Checked = check;
		}

		public bool GetContextMenuItemChecked(string text)
		{
			ToolStripMenuItem item = Find(text);
			return item != null && item.Checked;
		}

		/// <summary>
		/// Puts a separator before the item.
		/// </summary>
		public void SetContextMenuItemSeparator(string text, bool separator)
		{
			ToolStripMenuItem item = Find(text);
			if (item != null && separator)
			{
				ToolStripItemCollection items = item.OwnerItem is ToolStripMenuItem ? ((ToolStripMenuItem)item.OwnerItem).DropDownItems : menu.Items;
				items.Insert(items.IndexOf(item), new ToolStripSeparator());
			}
		}

		private ToolStripMenuItem Find(string text)
		{
			if (string.IsNullOrEmpty(text))
				return null;
			foreach (ToolStripItem item in FindAll(menu.Items))
				if (item is ToolStripMenuItem && item.Text == text)
					return (ToolStripMenuItem)item;
			return null;
		}

		private static System.Collections.Generic.IEnumerable<ToolStripItem> FindAll(ToolStripItemCollection items)
		{
			foreach (ToolStripItem item in items)
			{
				yield return item;
				if (item is ToolStripMenuItem)
					foreach (ToolStripItem child in FindAll(((ToolStripMenuItem)item).DropDownItems))
						yield return child;
			}
		}
	}

	/// <summary>
	/// Makes the context menu provider of the controls.
	/// </summary>
	public class MenuProviderFactory
	{
		public static IContextMenuProvider CreateContextMenuProvider()
		{
			return new ContextMenuStripProvider();
		}
	}

	/// <summary>
	/// Icon helpers.
	/// </summary>
	public class DrawIconHelper
	{
		public static Image GetIconToDraw(Icon icon, GroupBarItem item)
		{
			return icon.ToBitmap();
		}
	}

	public class ImageListAdv
	{
		public static Image IconToImageAlphaCorrect(Icon icon)
		{
			return icon.ToBitmap();
		}
	}

	/// <summary>
	/// Resolves requests for this assembly by name while the controls check their licence.
	/// </summary>
	public class SharedBaseAssembly
	{
		public static Assembly AssemblyResolver(object sender, ResolveEventArgs e)
		{
			Assembly own = typeof(SharedBaseAssembly).Assembly;
			return new AssemblyName(e.Name).Name == own.GetName().Name ? own : null;
		}
	}
}
