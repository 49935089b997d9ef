using System;

namespace Infragistics.WebUI.Misc
{
	/// <summary>
	/// The browsers a <see cref="WebAsyncRefreshPanel"/> writes its client script for.
	/// </summary>
	public enum BrowserTarget
	{
		/// <summary>Browsers that run the panel's script get its div and script; others a plain panel.</summary>
		Uplevel,
		/// <summary>Always a plain panel.</summary>
		Downlevel,
	}

	/// <summary>
	/// The CSS display of a <see cref="WebAsyncRefreshPanel"/>.
	/// </summary>
	public enum Display
	{
		/// <summary>No display is written.</summary>
		NotSet,
		/// <summary>display:inline</summary>
		Inline,
		/// <summary>display:block</summary>
		Block,
		/// <summary>display:none, hidden.</summary>
		None,
	}

	/// <summary>
	/// The position of a <see cref="WebGroupBox"/>'s title.
	/// </summary>
	public enum TextAlignment
	{
		/// <summary>At the left.</summary>
		Left,
		/// <summary>In the middle.</summary>
		Center,
		/// <summary>At the right.</summary>
		Right,
	}

	/// <summary>
	/// Handles the <see cref="WebAsyncRefreshPanel.ContentRefresh"/> event.
	/// </summary>
	public delegate void RefreshHandler(object sender, EventArgs e);
}
