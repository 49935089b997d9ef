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
	/// A fixed set of the bar's buttons, put on the bar's toolbar in their order; a button replaced
	/// after that takes the old one's place there.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class ButtonCollectionBase : IDisposable
	{
		private WebNavBar parent;
		private UltraWebToolbar.UltraWebToolbar toolbar;
		internal readonly TBarButton[] buttons;
		private bool visible = true;

		internal ButtonCollectionBase(int count)
		{
			buttons = new TBarButton[count];
			for (int i = 0; i < count; i++)
				buttons[i] = CreateDefault(i);
		}

		internal abstract TBarButton CreateDefault(int index);

		[Browsable(false)]
		public WebNavBar Parent { get { return parent; } set { parent = value; } }

		/// <summary>Whether the buttons show.</summary>
		[DefaultValue(true), NotifyParentProperty(true)]
		public bool Visible { get { return visible; } set { visible = value; } }

		/// <summary>Puts the buttons on the toolbar (once).</summary>
		public void Init(UltraWebToolbar.UltraWebToolbar toolbar, NavBarTheme theme)
		{
			this.toolbar = toolbar;
			foreach (TBarButton button in buttons)
				if (toolbar.Items.IndexOf(button) < 0)
					toolbar.Items.Add(button);
			OnLoad();
		}

		/// <summary>Shows or hides the buttons as <see cref="Visible"/> says.</summary>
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

		internal void Set(int index, TBarButton button)
		{
			TBarButton old = buttons[index];
			buttons[index] = button ?? CreateDefault(index);
			int at = toolbar == null ? -1 : toolbar.Items.IndexOf(old);
			if (at >= 0)
				toolbar.Items[at] = buttons[index];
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

	/// <summary>
	/// The six navigation buttons, in the order the toolbar shows them: Start, Rewind, Prev, Next,
	/// FastForward, End.
	/// </summary>
	public class NavButtonCollection : ButtonCollectionBase
	{
		public NavButtonCollection() : base(6)
		{
		}

		public NavButtonCollection(WebNavBar parent) : this()
		{
			Parent = parent;
		}

		// The default buttons are the ones the toolbox writes into a new page.
		internal override TBarButton CreateDefault(int index)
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

		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NavButton Start { get { return this[0]; } set { Set(0, value); } }
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NavButton Rewind { get { return this[1]; } set { Set(1, value); } }
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NavButton Prev { get { return this[2]; } set { Set(2, value); } }
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NavButton Next { get { return this[3]; } set { Set(3, value); } }
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NavButton FastForward { get { return this[4]; } set { Set(4, value); } }
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NavButton End { get { return this[5]; } set { Set(5, value); } }

		/// <summary>The button at a toolbar position; IndexOutOfRangeException outside 0..5.</summary>
		public NavButton this[int index]
		{
			get { return (NavButton)buttons[index]; }
		}

		public void ResetStart() { Set(0, null); }
		public void ResetRewind() { Set(1, null); }
		public void ResetPrev() { Set(2, null); }
		public void ResetNext() { Set(3, null); }
		public void ResetFastForward() { Set(4, null); }
		public void ResetEnd() { Set(5, null); }
	}

	/// <summary>The Insert, Delete and Submit buttons, shown after the navigation buttons.</summary>
	public class ExtensionButtonCollection : ButtonCollectionBase
	{
		public ExtensionButtonCollection() : base(3)
		{
		}

		public ExtensionButtonCollection(WebNavBar parent) : this()
		{
			Parent = parent;
		}

		internal override TBarButton CreateDefault(int index)
		{
			TBarButton button = new TBarButton();
			button.Key = index == 0 ? "add" : index == 1 ? "del" : "submit";
			return button;
		}

		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TBarButton Insert { get { return buttons[0]; } set { Set(0, value); } }
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TBarButton Delete { get { return buttons[1]; } set { Set(1, value); } }
		/// <summary>Posts the page back.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TBarButton Submit { get { return buttons[2]; } set { Set(2, value); } }

		public void ResetInsert() { Set(0, null); }
		public void ResetDelete() { Set(1, null); }
		public void ResetSubmit() { Set(2, null); }
	}
}
