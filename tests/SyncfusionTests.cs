/*
 * Exercises Syncfusion Windows Forms types on real forms: Office2007Form, licence checks, Office
 * 2007 colour tables, UtilFuncs, property-grid helpers, GroupBarItem and the GradientPanelExt
 * collection editor. The editor tests pass in Context, which carries only an instance, and
 * DrivingEditorService, which shows the editor's dialog without a modal loop and clicks its
 * buttons in order. MessageGrid sends window messages straight to the protected WndProc. Root,
 * Collect and FindItem walk a PropertyGrid's item tree from any selected item up to its root and
 * back down.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Syncfusion.Styles;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Renderers;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

// Tests of 004_Syncfusion. They need LD_LIBRARY_PATH naming stubs/native (libdwmapi.so, libuser32.so)
// and a display (xvfb-run), as the README's test command gives.
public class SyncfusionTests
{
	[Fact]
	public void Office2007FormShowsWithColorSchemeAndKeepsTheNormalFrame()
	{
		using (Office2007Form form = new Office2007Form())
		{
			form.ColorScheme = Office2007Theme.Black;
			form.ClientSize = new Size(200, 100);
			form.Show();
			// DoEvents handles the messages that showing the form queued, so the checks see its
			// settled state.
			Application.DoEvents();

			Assert.True(form.Visible);
			Assert.Equal(Office2007Theme.Black, form.ColorScheme);
			// The stand-in reports composition on, so the form leaves the frame to the system.
			Assert.True(form.DisableOffice2007Style);
			Assert.Equal(new Size(200, 100), form.ClientSize);
		}
	}

	[Fact]
	public void GroupBarAndDoubleTextBoxAreRefusedByTheirLicenceCheck()
	{
		// GroupBar's refusal comes wrapped in TypeInitializationException, so it is raised from
		// type initialisation, while DoubleTextBox throws LicenseException straight from its
		// constructor.
		TypeInitializationException e = Assert.Throws<TypeInitializationException>(() => new GroupBar());
		Assert.IsType<LicenseException>(e.InnerException);
		Assert.Equal(typeof(GroupBar), ((LicenseException)e.InnerException).LicensedType);

		LicenseException d = Assert.Throws<LicenseException>(() => new DoubleTextBox());
		Assert.Equal(typeof(DoubleTextBox), d.LicensedType);
	}

	[Fact]
	public void ColorTableFromCreatorHasItsOwnColorsOverTheBaseDefaults()
	{
		// Passing true lets CreateInstance use a non-public parameterless constructor.
		IColorTableOffice2007Creator creator = (IColorTableOffice2007Creator)Activator.CreateInstance(typeof(ColorTableOffice2007Black), true);
		ColorTableOffice2007 table = creator.Create();
		ColorTableOffice2007 defaults = new ColorTableOffice2007();

		Assert.IsType<ColorTableOffice2007Black>(table);
		// Create is expected to return a new table, not the creator object itself.
		Assert.NotSame(creator, table);
		Assert.Equal(Color.FromArgb(204, 204, 204), table[ColorTableOffice2007.ColorsOffice2007.BorderBottom]);
		Assert.Equal(Color.FromArgb(202, 202, 202), table[ColorTableOffice2007.ColorsOffice2007.DropDownBackTop]);
		// The black table names no document button back colour: the base default stays.
		Assert.Equal(defaults[ColorTableOffice2007.ColorsOffice2007.DocumentButtonBark], table[ColorTableOffice2007.ColorsOffice2007.DocumentButtonBark]);
		Assert.NotEqual(Color.Empty, table[ColorTableOffice2007.ColorsOffice2007.MagnifireBack]);
	}

	[Fact]
	public void UtilFuncsShowsAndHidesAControl()
	{
		using (Form window = new Form())
		{
			window.StartPosition = FormStartPosition.Manual;
			window.Bounds = new Rectangle(10, 10, 120, 60);

			// The call is expected to create the handle and make the window visible; at the end a
			// null control must not throw.
			UtilFuncs.SetVisibleNoActivate(window, true);
			Assert.True(window.IsHandleCreated);
			Assert.True(window.Visible);

			UtilFuncs.SetVisibleNoActivate(window, false);
			Assert.False(window.Visible);

			UtilFuncs.SetVisibleNoActivate(null, true);
		}
	}

	[Fact]
	public void StyleInfoPropertyGridResetsTheSelectedPropertyOnContextMenu()
	{
		GroupBarItem item = new GroupBarItem();
		// A non-default value of 5 makes a reset to 0 visible.
		item.Padding = 5;
		using (Form form = new Form())
		using (MessageGrid grid = new MessageGrid())
		{
			form.Controls.Add(grid);
			grid.SelectedObject = item;
			form.Show();
			grid.SelectedGridItem = FindItem(grid, "Padding");

			// Message 0 changes nothing, while WM_CONTEXTMENU resets the selected Padding to its
			// default of 0.
			grid.Send(0);
			Assert.Equal(5, item.Padding);

			grid.Send(0x007B); // WM_CONTEXTMENU
			Assert.Equal(0, item.Padding);
		}
	}

	[Fact]
	public void PropertyGridContextMenuHelperWithAndWithoutSelectedItem()
	{
		GroupBarItem item = new GroupBarItem();
		using (Form form = new Form())
		using (PropertyGrid grid = new PropertyGrid())
		{
			form.Controls.Add(grid);
			// With nothing selected the helper answers false; once the Text item is selected it
			// answers true.
			Assert.False(PropertyGridContextMenuHelper.ShouldSerializeSelectedValue(grid));

			grid.SelectedObject = item;
			form.Show();
			grid.SelectedGridItem = FindItem(grid, "Text");
			Assert.True(PropertyGridContextMenuHelper.ShouldSerializeSelectedValue(grid));
		}
	}

	[Fact]
	public void GroupBarItemClientStandsAloneHiddenAndReportsClearing()
	{
		GroupBarItem item = new GroupBarItem();
		List<string> changed = new List<string>();
		item.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
		using (Button client = new Button())
		{
			client.Visible = true;
			// Assigning a visible control is expected to create its handle and hide it without
			// raising PropertyChanged; clearing it raises exactly one, named Client.
			item.Client = client;

			Assert.Same(client, item.Client);
			Assert.True(client.IsHandleCreated);
			Assert.False(client.Visible);
			Assert.Empty(changed);

			item.Client = null;
			Assert.Null(item.Client);
			Assert.Equal(new[] { "Client" }, changed);
		}
		// A negative padding throws and leaves the value at 0.
		Assert.Throws<ArgumentException>(() => item.Padding = -1);
		Assert.Equal(0, item.Padding);
	}

	[Fact]
	public void PropertyGridListsGroupBarItemProperties()
	{
		GroupBarItem item = new GroupBarItem();
		using (Form form = new Form())
		using (PropertyGrid grid = new PropertyGrid())
		{
			form.Controls.Add(grid);
			grid.SelectedObject = item;
			form.Show();

			List<string> names = new List<string>();
			// The names are collected from the root down, so properties under any category count.
			Collect(Root(grid), names);
			// Without a GroupBar nothing is hidden: Icon and Image, and the stacked mode properties.
			foreach (string name in new[] { "Text", "Client", "Icon", "Image", "InNavigationPane", "NavigationPaneIcon", "Padding", "ClientBorderColors" })
				Assert.Contains(name, names);
			Assert.DoesNotContain("GroupBar", names);
			Assert.DoesNotContain("BackgroundBrush", names);
		}
	}

	[Fact]
	public void GradientPanelExtCollectionEditorAddsAndRemovesChildPanelsInPlace()
	{
		GradientPanelExtCollectionEditor editor = new GradientPanelExtCollectionEditor();
		// After the first Add the new panel is selected; the second Add selects the second panel;
		// Remove takes that one out and leaves no selection; OK closes with the first panel as the
		// only child.
		DrivingEditorService service = new DrivingEditorService("Add", "Add", "Remove", "OK");
		using (GradientPanelExt panel = new GradientPanelExt())
		{
			object value = new object();
			// The value given is returned unchanged; the editor adds and removes child panels
			// directly in panel.Controls.
			Assert.Same(value, editor.EditValue(new Context(panel), service, value));

			GradientPanelExt child = Assert.Single(panel.Controls.OfType<GradientPanelExt>());
			// Each Add selects the new panel in the grid; Remove takes out the selected one.
			Assert.Same(child, service.Selected[0]);
			Assert.NotSame(child, service.Selected[1]);
			Assert.Null(service.Selected[2]);
			Assert.Equal(DialogResult.OK, service.Result);
		}
	}

	[Fact]
	public void GradientPanelExtCollectionEditorOpensOnlyForAPanel()
	{
		GradientPanelExtCollectionEditor editor = new GradientPanelExtCollectionEditor();
		DrivingEditorService service = new DrivingEditorService("OK");
		object value = new object();
		// An instance that is not a GradientPanelExt makes EditValue return at once without
		// showing the dialog.
		Assert.Same(value, editor.EditValue(new Context(new Button()), service, value));
		Assert.Equal(0, service.Shown);

		Assert.Equal(UITypeEditorEditStyle.Modal, editor.GetEditStyle(new Context(new GradientPanelExt())));
		// A null instance and a null context both give None.
		Assert.Equal(UITypeEditorEditStyle.None, editor.GetEditStyle(new Context(null)));
		Assert.Equal(UITypeEditorEditStyle.None, editor.GetEditStyle(null));
	}

	/// <summary>
	/// Every member but Instance returns null or does nothing; OnComponentChanging returns true, so
	/// a change is allowed to go ahead.
	/// </summary>
	class Context : ITypeDescriptorContext
	{
		private object instance;
		public Context(object instance) { this.instance = instance; }
		public object Instance { get { return instance; } }
		public IContainer Container { get { return null; } }
		public PropertyDescriptor PropertyDescriptor { get { return null; } }
		public bool OnComponentChanging() { return true; }
		public void OnComponentChanged() { }
		public object GetService(Type serviceType) { return null; }
	}

	// Drives the dialog instead of showing it modally: clicks the named buttons in turn and
	// notes what the property grid shows after each.
	class DrivingEditorService : IWindowsFormsEditorService, IServiceProvider
	{
		private string[] clicks;
		public int Shown;
		public DialogResult Result;
		public List<object> Selected = new List<object>();

		public DrivingEditorService(params string[] clicks) { this.clicks = clicks; }

		public object GetService(Type serviceType)
		{
			// Returning itself only for the editor service makes the editor call this ShowDialog
			// instead of showing a modal dialog.
			return serviceType == typeof(IWindowsFormsEditorService) ? this : null;
		}

		public DialogResult ShowDialog(Form dialog)
		{
			Shown++;
			// Show is non-modal, so the method keeps running and can click the buttons itself.
			dialog.Show();
			List<Control> all = new List<Control>();
			// Depth-first walk over nested controls, since the buttons and the grid can sit inside
			// containers.
			Stack<Control> todo = new Stack<Control>(dialog.Controls.Cast<Control>());
			while (todo.Count > 0)
			{
				Control control = todo.Pop();
				all.Add(control);
				foreach (Control child in control.Controls)
					todo.Push(child);
			}
			foreach (string text in clicks)
			{
				// Single throws when no button or more than one has the text, so each click name
				// must be unique.
				all.OfType<Button>().Single(b => b.Text == text).PerformClick();
				Selected.Add(all.OfType<PropertyGrid>().Single().SelectedObject);
			}
			// DialogResult is read before Dispose, and the dialog is disposed here because only
			// the result goes back to the editor.
			Result = dialog.DialogResult;
			dialog.Dispose();
			return Result;
		}

		public void CloseDropDown() { }
		public void DropDownControl(Control control) { }
	}

	class MessageGrid : StyleInfoPropertyGrid
	{
		public void Send(int msg)
		{
			// WndProc is protected, so only a subclass can call it; wParam is the grid's own
			// handle and lParam is zero.
			Message m = Message.Create(Handle, msg, Handle, IntPtr.Zero);
			WndProc(ref m);
		}
	}

	static GridItem Root(PropertyGrid grid)
	{
		GridItem item = grid.SelectedGridItem;
		// Follows the parents up, so any selected item reaches the same root.
		while (item.Parent != null)
			item = item.Parent;
		return item;
	}

	static void Collect(GridItem item, List<string> names)
	{
		// Only property items are recorded; category items are walked but their names are not
		// added.
		if (item.GridItemType == GridItemType.Property)
			names.Add(item.PropertyDescriptor.Name);
		foreach (GridItem child in item.GridItems)
			Collect(child, names);
	}

	/// <summary>
	/// Depth-first search from the root that returns the first property item with the name, or null
	/// when none matches.
	/// </summary>
	static GridItem FindItem(PropertyGrid grid, string name)
	{
		List<GridItem> all = new List<GridItem>();
		Stack<GridItem> todo = new Stack<GridItem>();
		todo.Push(Root(grid));
		while (todo.Count > 0)
		{
			GridItem item = todo.Pop();
			if (item.GridItemType == GridItemType.Property && item.PropertyDescriptor.Name == name)
				return item;
			foreach (GridItem child in item.GridItems)
				todo.Push(child);
		}
		return null;
	}
}
