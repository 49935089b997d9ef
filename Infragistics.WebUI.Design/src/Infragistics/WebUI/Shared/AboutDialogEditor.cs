namespace Infragistics.WebUI.Shared
{
	using System;



	using System.ComponentModel;
	using System.ComponentModel.Design;

	using System.Drawing.Design;



	using System.Runtime.InteropServices;

	using System.Windows.Forms;
	using System.Windows.Forms.Design;

	using Infragistics.Shared;


	/// <summary>
	/// Type editor that shows the about dialog of a licensed component.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class AboutDialogEditor : UITypeEditor
	{

		#region EditStyle Methods

		/// <summary>
		///	Returns the edit style used by the editor
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		[ComVisible(false)]
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			// Modal makes the property grid show an ellipsis button that calls EditValue, so the
			// dialog opens from the grid rather than in a drop-down.
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		///	Shows the about dialog for the component being edited
		/// </summary>
		/// <param name="context"></param>
		/// <param name="provider"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		[ComVisible(false)]
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			// context.Instance will not be WebControl since we are using the attribute
			// to show the about of any IUltraLicensedComponent.
			
			IUltraLicensedComponent comp = context.Instance as IUltraLicensedComponent;
			// Instances that do not implement the interface get no dialog; the editor then returns
			// null the same way.
			if ( null != comp )
			{
				AboutDialog dialog = new AboutDialog( comp );
				dialog.ShowDialog();
				// ShowDialog does not dispose a form when it closes, so the dialog is released
				// here.
				dialog.Dispose();
			}

			// Null is returned whether or not the dialog was shown.
			return null;
		}

		#endregion //EditStyle Methods		

	}


}
