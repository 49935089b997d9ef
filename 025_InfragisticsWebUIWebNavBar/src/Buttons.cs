using System;
using System.ComponentModel;
using System.Web.UI;
using Infragistics.WebUI.UltraWebToolbar;

namespace Infragistics.WebUI.WebNavBar
{
	/// <summary>
	/// A navigation button: its click moves the grid's active row by a step of <see cref="Step"/>
	/// <see cref="StepUnit"/>s, across bands when <see cref="DepthFirst"/>. It posts back only when
	/// the bar has a server handler for it.
	/// </summary>
	public class NavButton : TBarButton
	{
		private bool depthFirst;
		private NavUnit stepUnit = NavUnit.Row;
		private int step = 1;

		public NavButton()
		{
			AutoPostBack = false;
		}

		internal NavButton(string key, NavUnit unit, int step, bool depthFirst, string toolTip) : this()
		{
			Key = key;
			this.stepUnit = unit;
			this.step = step;
			this.depthFirst = depthFirst;
			ToolTip = toolTip;
		}

		[DefaultValue(false), NotifyParentProperty(true)]
		public bool DepthFirst { get { return depthFirst; } set { depthFirst = value; } }

		[DefaultValue(NavUnit.Row), NotifyParentProperty(true)]
		public NavUnit StepUnit { get { return stepUnit; } set { stepUnit = value; } }

		/// <summary>The signed size of the step: negative steps go back.</summary>
		[DefaultValue(1), NotifyParentProperty(true)]
		public int Step { get { return step; } set { step = value; } }

		/// <summary>The click hands on this button's step.</summary>
		protected internal override object ClickData
		{
			get { return depthFirst ? new BandedRelativeStep(stepUnit, step) : new NavStep(stepUnit, step); }
		}
	}

	/// <summary>
	/// The six navigation buttons, in the order the toolbar shows them: Start, Rewind, Prev, Next,
	/// FastForward, End.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class NavButtonCollection : IDisposable
	{
		private WebNavBar parent;
		private UltraWebToolbar.UltraWebToolbar toolbar;
		private readonly NavButton[] buttons = new NavButton[6];
		private bool visible = true;

		public NavButtonCollection()
		{
			for (int i = 0; i < buttons.Length; i++)
				buttons[i] = CreateDefault(i);
		}

		public NavButtonCollection(WebNavBar parent) : this()
		{
			this.parent = parent;
		}

		// The default buttons are the ones the toolbox writes into a new page.
		private static NavButton CreateDefault(int index)
		{
			switch (index)
			{
				case 0: return new NavButton("start", NavUnit.First, int.MinValue, true, "Start");
				case 1: return new NavButton("rew", NavUnit.Page, -1, false, "Reverse");
				case 2: return new NavButton("prev", NavUnit.Row, -1, false, "Previous");
				case 3: return new NavButton("next", NavUnit.Row, 1, false, "Next");
				case 4: return new NavButton("ff", NavUnit.Page, 1, false, "Forward");
				default: return new NavButton("end", NavUnit.Last, int.MaxValue, true, "End");
			}
		}

		[Browsable(false)]
		public WebNavBar Parent { get { return parent; } set { parent = value; } }

		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NavButton Start { get { return buttons[0]; } set { Set(0, value); } }
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NavButton Rewind { get { return buttons[1]; } set { Set(1, value); } }
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NavButton Prev { get { return buttons[2]; } set { Set(2, value); } }
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NavButton Next { get { return buttons[3]; } set { Set(3, value); } }
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NavButton FastForward { get { return buttons[4]; } set { Set(4, value); } }
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NavButton End { get { return buttons[5]; } set { Set(5, value); } }

		/// <summary>The button at a toolbar position; IndexOutOfRangeException outside 0..5.</summary>
		public NavButton this[int index]
		{
			get
			{
				if (index < 0 || index >= buttons.Length)
					throw new IndexOutOfRangeException();
				return buttons[index];
			}
		}

		/// <summary>Whether the navigation buttons show.</summary>
		[DefaultValue(true), NotifyParentProperty(true)]
		public bool Visible { get { return visible; } set { visible = value; } }

		/// <summary>Puts the buttons on the toolbar (once).</summary>
		public void Init(UltraWebToolbar.UltraWebToolbar toolbar, NavBarTheme theme)
		{
			this.toolbar = toolbar;
			foreach (NavButton button in buttons)
				if (toolbar.Items.IndexOf(button) < 0)
					toolbar.Items.Add(button);
			OnLoad();
		}

		/// <summary>Shows or hides the buttons as <see cref="Visible"/> says.</summary>
		public void OnLoad()
		{
			foreach (NavButton button in buttons)
				button.Visible = visible;
		}

		public void SetTabIndex(short tabIndex)
		{
			foreach (NavButton button in buttons)
				button.TabIndex = tabIndex;
		}

		public void ResetStart() { Set(0, CreateDefault(0)); }
		public void ResetRewind() { Set(1, CreateDefault(1)); }
		public void ResetPrev() { Set(2, CreateDefault(2)); }
		public void ResetNext() { Set(3, CreateDefault(3)); }
		public void ResetFastForward() { Set(4, CreateDefault(4)); }
		public void ResetEnd() { Set(5, CreateDefault(5)); }

		// A button replaced after Init takes the old one's place on the toolbar.
		private void Set(int index, NavButton button)
		{
			NavButton old = buttons[index];
			buttons[index] = button ?? CreateDefault(index);
			ExtensionButtonCollection.Replace(toolbar, old, buttons[index]);
		}

		void IDisposable.Dispose()
		{
			parent = null;
			toolbar = null;
		}

		public override string ToString()
		{
			return string.Empty;
		}
	}

	/// <summary>The Insert, Delete and Submit buttons, shown after the navigation buttons.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ExtensionButtonCollection : IDisposable
	{
		private WebNavBar parent;
		private UltraWebToolbar.UltraWebToolbar toolbar;
		private readonly TBarButton[] buttons = new TBarButton[3];
		private bool visible = true;

		public ExtensionButtonCollection()
		{
			for (int i = 0; i < buttons.Length; i++)
				buttons[i] = CreateDefault(i);
		}

		public ExtensionButtonCollection(WebNavBar parent) : this()
		{
			this.parent = parent;
		}

		private static TBarButton CreateDefault(int index)
		{
			TBarButton button = new TBarButton();
			button.Key = index == 0 ? "add" : index == 1 ? "del" : "submit";
			return button;
		}

		[Browsable(false)]
		public WebNavBar Parent { get { return parent; } set { parent = value; } }

		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TBarButton Insert { get { return buttons[0]; } set { Set(0, value); } }
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TBarButton Delete { get { return buttons[1]; } set { Set(1, value); } }
		/// <summary>Posts the page back.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TBarButton Submit { get { return buttons[2]; } set { Set(2, value); } }

		/// <summary>Whether the three buttons show.</summary>
		[DefaultValue(true), NotifyParentProperty(true)]
		public bool Visible { get { return visible; } set { visible = value; } }

		public void Init(UltraWebToolbar.UltraWebToolbar toolbar, NavBarTheme theme)
		{
			this.toolbar = toolbar;
			foreach (TBarButton button in buttons)
				if (toolbar.Items.IndexOf(button) < 0)
					toolbar.Items.Add(button);
			OnLoad();
		}

		public void OnLoad()
		{
			foreach (TBarButton button in buttons)
				button.Visible = visible;
		}

		public void SetTabIndex(short tabIndex)
		{
			foreach (TBarButton button in buttons)
				button.TabIndex = tabIndex;
		}

		public void ResetInsert() { Set(0, CreateDefault(0)); }
		public void ResetDelete() { Set(1, CreateDefault(1)); }
		public void ResetSubmit() { Set(2, CreateDefault(2)); }

		private void Set(int index, TBarButton button)
		{
			TBarButton old = buttons[index];
			buttons[index] = button ?? CreateDefault(index);
			Replace(toolbar, old, buttons[index]);
		}

		internal static void Replace(UltraWebToolbar.UltraWebToolbar toolbar, TBarButton old, TBarButton button)
		{
			int at = toolbar == null ? -1 : toolbar.Items.IndexOf(old);
			if (at >= 0)
				toolbar.Items[at] = button;
		}

		void IDisposable.Dispose()
		{
			parent = null;
			toolbar = null;
		}

		public override string ToString()
		{
			return string.Empty;
		}
	}
}
