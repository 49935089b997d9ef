using System;
using System.Web.UI;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// Implemented by objects that supply and receive control IDs for the control ID editor.
	/// </summary>
	public interface IControlIDEditorConsumer
	{
		Type BoundType
		{
			get;
		}

		ControlCollection GetControls( object target );

		void OnValueChanged( object target, string controlID );

		/// <summary>
		/// setSelected is passed by reference, so an implementation can change the caller's flag
		/// for this control.
		/// </summary>
		bool IsApplicable( Control control, int count, ref bool setSelected );
	}
}
