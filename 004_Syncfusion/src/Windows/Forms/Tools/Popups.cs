using System;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// A container of controls shown as a popup.
	/// </summary>
	public class PopupControlContainer : Panel
	{
		public PopupControlContainer()
		{
			Visible = false;
		}
	}

	/// <summary>
	/// The popup that shows a collapsed GroupBar's selected item.
	/// </summary>
	public class GroupBarItemPopup : PopupControlContainer
	{
		private GroupBar owner;
		private bool opened;

		public event EventHandler OpenedChanged;
		public event MouseClickCancelEventHandler BeforeClose;

		public GroupBarItemPopup(GroupBar owner)
		{
			this.owner = owner;
		}

		public bool Opened
		{
			get { return opened; }
		}

		/// <summary>
		/// Shows the popup in the bounds the arguments give, over the owner's parent.
		/// </summary>
		public void Show(bool flag, GroupBar.BeforePopupEventArgs e)
		{
			if (Parent == null && owner.Parent != null)
				owner.Parent.Controls.Add(this);
			if (Parent != null)
				Bounds = Parent.RectangleToClient(owner.RectangleToScreen(e.PopupBounds));
			Visible = true;
			BringToFront();
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (opened != Visible)
			{
				if (!Visible && BeforeClose != null)
					BeforeClose(this, new MouseClickCancelEventArgs());
				opened = Visible;
				if (OpenedChanged != null)
					OpenedChanged(this, EventArgs.Empty);
			}
		}
	}

	/// <summary>
	/// The text box that renames an item in place.
	/// </summary>
	public class RenameTextBox : TextBox
	{
		public event RenameCompleteEventHandler RenameComplete;

		public RenameTextBox()
		{
			Visible = false;
		}

		public void BeginRename(Rectangle bounds, string text)
		{
			Bounds = bounds;
			Text = text;
			Visible = true;
			Focus();
			SelectAll();
		}

		/// <summary>
		/// Ends the rename and reports the new name, or null when cancelled.
		/// </summary>
		public string EndRename(bool cancel)
		{
			RenameCompleteEventArgs args = new RenameCompleteEventArgs();
			args.NewName = cancel ? null : Text;
			Visible = false;
			if (RenameComplete != null)
				RenameComplete(this, args);
			return args.NewName;
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
				EndRename(e.KeyCode == Keys.Escape);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			if (Visible)
				EndRename(false);
		}
	}

	/// <summary>
	/// A gradient panel whose collection editor edits its child GradientPanelExt panels.
	/// </summary>
	public class GradientPanelExt : Panel
	{
		public GradientPanelExt()
		{
		}
	}

	/// <summary>
	/// The dialog of GradientPanelExtCollectionEditor: edits the panel's child GradientPanelExt panels in place.
	/// </summary>
	public class GradienPanelExtCollectioEditorForm : Form
	{
		private GradientPanelExt panel;
		private IServiceProvider provider;
		private ListBox list = new ListBox();
		private PropertyGrid grid = new PropertyGrid();

		public GradienPanelExtCollectioEditorForm(GradientPanelExt panel, IServiceProvider provider)
		{
			this.panel = panel;
			this.provider = provider;
			Text = panel.Name;

			Button add = new Button();
			add.Text = "Add";
			add.Click += new EventHandler(OnAddClick);
			Button remove = new Button();
			remove.Text = "Remove";
			remove.Click += new EventHandler(OnRemoveClick);
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			AcceptButton = ok;

			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = ok.Height + 8;
			buttons.Controls.AddRange(new Control[] { add, remove, ok });
			list.Dock = DockStyle.Left;
			list.SelectedIndexChanged += new EventHandler(OnListSelectedIndexChanged);
			grid.Dock = DockStyle.Fill;
			Controls.AddRange(new Control[] { grid, list, buttons });
			FillList(null);
		}

		/// <summary>
		/// Lists the panel's child GradientPanelExt controls and selects the one given.
		/// </summary>
		private void FillList(GradientPanelExt selected)
		{
			list.Items.Clear();
			foreach (Control control in panel.Controls)
			{
				if (control is GradientPanelExt)
					list.Items.Add(control);
			}
			list.SelectedItem = selected;
			grid.SelectedObject = list.SelectedItem;
		}

		private void OnAddClick(object sender, EventArgs e)
		{
			GradientPanelExt child = new GradientPanelExt();
			panel.Controls.Add(child);
			FillList(child);
		}

		private void OnRemoveClick(object sender, EventArgs e)
		{
			GradientPanelExt child = list.SelectedItem as GradientPanelExt;
			if (child != null)
				panel.Controls.Remove(child);
			FillList(null);
		}

		private void OnListSelectedIndexChanged(object sender, EventArgs e)
		{
			grid.SelectedObject = list.SelectedItem;
		}
	}
}
