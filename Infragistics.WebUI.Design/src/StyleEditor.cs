/*
 * Provides a modal design-time editor for a Style property value. EditValue copies the current
 * style into a snapshot, then opens a StyleEditorForm that edits the live style in place. On
 * Cancel it resets the live style and copies the snapshot back. Component change notifications
 * surround the dialog so the designer records an accepted edit.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ServiceProcess;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// UI Style editor inherited from UITypeEditor.
	/// </summary>
	public sealed class StyleEditor : System.Drawing.Design.UITypeEditor
	{
		private System.Windows.Forms.Design.IWindowsFormsEditorService edSvc;
		System.ComponentModel.Design.ComponentChangedEventHandler  componentChangedEventHandler;
		private static Form parentForm = null;
		/// <summary>
		/// Stores the form in a static field, so one value is shared by every StyleEditor instance.
		/// </summary>
		internal static void setDesignerForm(Form _parentForm)
		{
			parentForm = _parentForm;
		}

		public StyleEditor()
		{
		}


		void OnComponentChanged(
			object sender,
			EventArgs e)
		{
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
		{
			// Without a context instance or a service provider there is nothing to edit, so the
			// value comes back untouched.
			if ( context == null || context.Instance == null || provider == null )
				return value;

			System.Windows.Forms.Design.IWindowsFormsEditorService edSvc  = (System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService( typeof(System.Windows.Forms.Design.IWindowsFormsEditorService) );

			Infragistics.WebUI.Shared.Style savedStyle	= new Infragistics.WebUI.Shared.Style();
			Infragistics.WebUI.Shared.Style curStyle	= value as Infragistics.WebUI.Shared.Style;

			// The snapshot is taken before the dialog opens, because the dialog edits curStyle
			// directly.
			savedStyle.CopyFrom( curStyle );
			
			StyleEditorForm fm = new StyleEditorForm( curStyle, savedStyle, context, provider  );				


			IDesignerHost host = (IDesignerHost)provider.GetService(typeof(System.ComponentModel.Design.IDesignerHost));

			// Raised before the dialog edits the style in place, so undo keeps the style as it was.
			context.OnComponentChanging();
			DialogResult result;
			// Uses the designer's editor service when the provider has one; otherwise the form is
			// shown as a plain modal dialog.
			if (edSvc != null)			
				result = edSvc.ShowDialog(fm);
			else
				result = fm.ShowDialog();

			if ( result == DialogResult.Cancel && curStyle != null)
			{
				// Reset clears the edited style before the snapshot is copied back over it.
				curStyle.Reset();
				curStyle.CopyFrom( savedStyle );
			}

			// A cancelled dialog left the style as it was, so only an accepted edit is a change.
			if (result != DialogResult.Cancel)
				context.OnComponentChanged();
			// The same object is returned, because both the edits and the restore were made on it
			// in place.
			return value;
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			// Modal makes the property grid offer an ellipsis button that calls EditValue.
			if ( context != null && context.Instance != null )
				return UITypeEditorEditStyle.Modal;
			
			return base.GetEditStyle(context);
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
		{
			// The property grid paints no preview swatch for the style.
			return false;
		}		
	}
}
