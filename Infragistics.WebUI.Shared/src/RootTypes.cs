[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Pelvalio.Tests")]

namespace Infragistics.WebUI
{
	/// <summary>
	/// The settings a preset holds. <see cref="All"/> (also <see cref="Both"/>) holds every one.
	/// </summary>
	public enum PresetType
	{
		/// <summary>Every setting of the preset mask.</summary>
		All = -1,
		/// <summary>Look and behavior: every setting of the preset mask.</summary>
		Both = -1,
		/// <summary>Settings that change how the control looks.</summary>
		Look = 1,
		/// <summary>Settings that change how the control behaves.</summary>
		Behavior = 2,
		/// <summary>Settings that change the control's layout.</summary>
		Layout = 3,
		/// <summary>A tool preset.</summary>
		Tool = 4,
	}

	/// <summary>
	/// The CSS overflow of an element; <see cref="NotSet"/> writes none.
	/// </summary>
	public enum OverflowType
	{
		/// <summary>No overflow is written.</summary>
		NotSet,
		/// <summary>overflow:visible</summary>
		Visible,
		/// <summary>overflow:hidden</summary>
		Hidden,
		/// <summary>overflow:scroll</summary>
		Scroll,
		/// <summary>overflow:auto</summary>
		Auto,
	}
}

namespace Infragistics.WebUI.WebControls
{
	/// <summary>
	/// The browsers a control renders for.
	/// </summary>
	public enum BrowserTarget
	{
		/// <summary>Chosen from the requesting browser.</summary>
		Automatic,
		/// <summary>Full client script and DHTML.</summary>
		UpLevel,
		/// <summary>Plain HTML.</summary>
		DownLevel,
	}
}
