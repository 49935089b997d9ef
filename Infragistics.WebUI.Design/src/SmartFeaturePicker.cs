using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.WebUI.WebControls;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// Base class for a designer page that edits features of a smart web control.
	/// </summary>
	public class SmartFeaturePicker : System.Windows.Forms.UserControl
	{
		#region Class Fields

		/// <summary>
		/// The current web control
		/// </summary>
		protected SmartWebControl webControl;
		/// <summary>
		/// The current design form
		/// </summary>
		protected SmartControlDesignerForm smartControlDesignerForm;

        /// <summary>
        /// Required designer variable.
        /// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// While true, IsDirty writes and SetDirty are ignored, so values loaded into controls
		/// during construction or Load do not mark the form dirty.
		/// </summary>
		private bool suspendDirty = false;

		#endregion // Class Fields
        
		#region Constructors

		/// <summary>
		/// Creates a new <see cref="SmartFeaturePicker"/> instance
		/// </summary>
		public SmartFeaturePicker()
		{
			// Suppresses dirty marking while controls are created.
			this.suspendDirty = true;
			InitializeComponent();
			this.suspendDirty = false;
		}

		/// <summary>
		/// Creates a new <see cref="SmartFeaturePicker"/> instance for the given designer form and web control
		/// </summary>
		public SmartFeaturePicker(SmartControlDesignerForm smartControlDesignerForm, SmartWebControl smartWebControl)
		{
			this.suspendDirty = true;
			this.webControl = smartWebControl;
			this.smartControlDesignerForm = smartControlDesignerForm;
			InitializeComponent();
			this.suspendDirty = false;
		}

		#endregion Constructors

		#region OnInitializeValues
		/// <summary>
		/// Called when it is appropriate to initialize your user interface with the properties
		/// </summary>
		protected virtual void OnInitializeValues()
		{
		}
		#endregion // OnInitializeValues
        
		#region SmartWebControl
		/// <summary>
		/// The current Web Control as a smart web control
		/// </summary>
		public SmartWebControl SmartWebControl
		{
			get { return this.webControl; }
			set { this.webControl = value; }
		}

		#endregion // SmartWebControl
		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}

			}
			base.Dispose(disposing);
		}

		#endregion // Dispose

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "SmartFeaturePicker";
			this.Size = new System.Drawing.Size(456, 376);
			this.Load += new System.EventHandler(this.SmartFeaturePicker_Load);

		}
		#endregion // Designer generated code

		#region Cancel_Click
		/// <summary>
		/// Cancel button handler - passes control to CancelChanges for interim value editing overrides
		/// </summary>
		public void Cancel_Click(object sender, System.EventArgs e)
		{
			// Only forwards to OnCancelChanges; the dirty state is left as it is.
			OnCancelChanges();		
		}

		/// <summary>
		/// Called when it is appropriate to cancel changes on this user interface
		/// </summary>
		protected virtual void OnCancelChanges()
		{
		}

		#endregion // Cancel_Click

		#region Apply_Click
		/// <summary>
		/// The Apply Button Handler - passes control to ApplyChanges for edit data value overrides
		/// </summary>
		public void Apply_Click(object sender, System.EventArgs e)
		{
			// Apply_Click calls OnApplyChanges, which by default calls OnEditValues; an override
			// that skips base also skips OnEditValues.
			OnApplyChanges();
		}

		/// <summary>
		/// Called when it is appropriate to commit changes on this user interface
		/// </summary>
		protected virtual void OnApplyChanges()
		{
			// The bool result is not used here.
			OnEditValues();
		}

		#endregion // Apply_Click

		#region SetValues
		/// <summary>
		/// Called when it is appropriate to commit changes on this user interface
		/// </summary>
		/// <returns></returns>
		protected virtual bool OnEditValues()
		{
			return true;
		}
		#endregion // SetValues

		#region IsDirty
		/// <summary>
		/// Returns whether or not the control is dirty
		/// </summary>
		protected bool IsDirty
		{ 
			get 
			{ 
                // A picker created without a designer form never reports dirty.
                return this.smartControlDesignerForm != null && this.smartControlDesignerForm.InternalIsDirty;
			}
			set
			{
				// A write made while suspended is dropped, not deferred.
				if(!this.suspendDirty)
				{
					// Do not try to use smartControlDesignerForm if the SmartFeaturePicker was not initialized with one
					if ( this.smartControlDesignerForm != null )
						this.smartControlDesignerForm.InternalIsDirty = value; 
				}
			}
		}
        
		/// <summary>
		/// Same as setting IsDirty to true; reachable from controls in this assembly such as
		/// EnumSelector.
		/// </summary>
		protected internal void SetDirty()
		{
			
			if(!this.suspendDirty)
			{
				// Do not try to use smartControlDesignerForm if the SmartFeaturePicker was not initialized with one
				if ( this.smartControlDesignerForm != null )
					this.smartControlDesignerForm.InternalIsDirty = true; 
			}
		}
		#endregion // IsDirty

		#region SmartFeaturePicker_Load
		private void SmartFeaturePicker_Load(object sender, System.EventArgs e)
		{
			// Overrides of OnInitializeValues may fill controls whose change handlers call
			// SetDirty; suspending here keeps that loading from counting as an edit.
			this.suspendDirty = true;

			this.OnInitializeValues();

			this.suspendDirty = false;
		}
		#endregion //SmartFeaturePicker_Load
	}
}
