using System;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Styles;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace ControlsExample
{
	/// <summary>
	/// Shows an Office2007Form holding a property grid of a GroupBarItem, a small window shown
	/// without activation, and the licence refusals of GroupBar and DoubleTextBox.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();

			Office2007Form form = new Office2007Form();
			form.Text = "004 controls";
			form.ColorScheme = Office2007Theme.Silver;
			form.Size = new Size(480, 420);

			GroupBarItem item = new GroupBarItem();
			item.Text = "Mail";
			StyleInfoPropertyGrid grid = new StyleInfoPropertyGrid();
			grid.Dock = DockStyle.Fill;
			grid.SelectedObject = item;

			Label refusals = new Label();
			refusals.Dock = DockStyle.Bottom;
			refusals.Height = 90;
			refusals.Text = "GroupBar: " + Refusal(delegate { new GroupBar(); }) + Environment.NewLine +
				"DoubleTextBox: " + Refusal(delegate { new DoubleTextBox(); });

			form.Controls.Add(grid);
			form.Controls.Add(refusals);

			Form small = new Form();
			small.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			small.ShowInTaskbar = false;
			small.StartPosition = FormStartPosition.Manual;
			small.Bounds = new Rectangle(500, 20, 200, 80);
			small.Text = "Not activated";
			form.Shown += delegate
			{
				small.Owner = form;
				UtilFuncs.SetVisibleNoActivate(small, true);
			};

			Application.Run(form);
		}

		static string Refusal(MethodInvoker create)
		{
			try
			{
				create();
				return "created";
			}
			catch (Exception e)
			{
				// GroupBar is refused in its type initializer, which wraps the licence exception.
				Exception refusal = e is TypeInitializationException ? e.InnerException : e;
				return refusal.GetType().Name + ": " + refusal.Message;
			}
		}
	}
}
