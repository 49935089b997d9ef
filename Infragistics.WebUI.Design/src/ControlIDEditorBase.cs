using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.WebUI.Design
{
    /// <summary>
    /// Drop-down editor that lists control IDs found on the page. One list box is reused for every
    /// edit, so the items are cleared each time.
    /// </summary>
    public class ControlIDEditorBase : UITypeEditor
	{
		IWindowsFormsEditorService  edSvc;
        IControlIDEditorConsumer    consumer;
        object                      target;
        ListBox                     list = new ListBox();
		ITypeDescriptorContext      context;
	

        public
		ControlIDEditorBase( IControlIDEditorConsumer impl )
        {
			list.BorderStyle         = BorderStyle.None;
			list.SelectedValueChanged += new EventHandler( ValueChanged );
            consumer = impl;
		}

		public override object 
        EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			if ( context == null	||
				context.Instance == null   ||
                provider == null )
			{
				return value;
			}
            // The property grid may hand over a designer or an action list instead of the
            // component; the component itself is taken in those cases.
            if (context.Instance is System.Web.UI.Design.ControlDesigner)
            {
                target = ((System.Web.UI.Design.ControlDesigner)context.Instance).Component;
            }
            else if (context.Instance is DesignerActionList)
            {
                target = ((DesignerActionList)context.Instance).Component;
            }
            else
            {
                target = context.Instance;
            }
            this.context = context;
            // Components of any other type get no drop-down, and the value is returned unchanged.
            if ( consumer.BoundType.IsAssignableFrom( target.GetType() ) )
            {
			    IWindowsFormsEditorService service = (IWindowsFormsEditorService)provider.GetService( typeof(IWindowsFormsEditorService) );
			    if ( service != null )
			    {
				    // edSvc stays null while the list is filled, so preselecting the current
				    // entry writes nothing.
				    edSvc = null;
				    list.Items.Clear();
                    FillDropDownList( list, consumer.GetControls( target ) );
                    edSvc = service;
                    // Blocks until the drop-down closes. The new value is written by the consumer
                    // in ValueChanged, not returned here, so this method always returns the
                    // original value.
                    edSvc.DropDownControl( list );
                }
            }

            return value;
        }

		private void
		FillDropDownList( ListBox list, System.Web.UI.ControlCollection controls )
		{
			int		winIndex;
			int		i;
            bool    select = false;
            
            for ( i=0; i<controls.Count; i++ )
            {
                // Only one selection at a time: the flag is reset after use, so a later candidate
                // has to set it again.
                if ( consumer.IsApplicable( controls[i], list.Items.Count, ref select ) )
                {
                    // Controls exposing an embeddable editor are listed by EditorID instead of ID.
                    if ( controls[i] is Shared.IProvidesEmbeddableEditor )
                        winIndex = list.Items.Add( ((Shared.IProvidesEmbeddableEditor)controls[i]).EditorID );
                    else
                        winIndex = list.Items.Add( controls[i].ID );
                    if ( select )
                    {
                        // Setting SelectedIndex raises SelectedValueChanged; edSvc is not set
                        // yet, so ValueChanged commits nothing.
                        list.SelectedIndex = winIndex;
                        select             = false;
                    }
                }
                else if ( controls[i] is System.Web.UI.UserControl )
                    FillDropDownList( list, controls[i].Controls );
            }

        }

        public override UITypeEditorEditStyle 
        GetEditStyle( ITypeDescriptorContext context ) 
		{
			if (context != null && context.Instance != null)
			{
				return UITypeEditorEditStyle.DropDown;
			}
			return base.GetEditStyle( context );
		}

		public override bool 
		GetPaintValueSupported( ITypeDescriptorContext context ) 
		{
			return false;
		}

		private void
		ValueChanged( object sender, EventArgs e )
		{
			if ( edSvc != null )
			{
                // Assumes an item is selected; the event fires only when the selection changes.
                consumer.OnValueChanged( target, list.Items[list.SelectedIndex].ToString() );
				edSvc.CloseDropDown();
				context.OnComponentChanged();
			}
        }


	}

	/// <summary>
	/// Lists the linked callback managers on the page, by UniqueID, for the LinkedRefreshControlID
	/// property.
	/// </summary>
	public class LinkedRefreshControlIDEditor : UITypeEditor
	{
		private object					control;					// Control being edited
		private ListBox                 list;                       // Collection ID List

		private ITypeDescriptorContext  context;                    // Editing context
		private IWindowsFormsEditorService  service;                // Drop-down editor service
		private PropertyDescriptor      property;
		private string					propValue;
		private string					propName = "LinkedRefreshControlID";
		//
		// Provides a list of the linked callback managers on the page of the edited control
		//
		// Constructor
		public LinkedRefreshControlIDEditor()
		{
			list = new ListBox();
			list.BorderStyle         = BorderStyle.None;
			list.SelectedValueChanged += new EventHandler( ValueChanged );
		}

        // Display the editor
		public override Object EditValue( ITypeDescriptorContext context, IServiceProvider provider, Object value )
		{

			if ( context == null	|| context.Instance == null || provider == null)
			{
				return value;
			}

			// Tries the instance first, then the component behind a designer or action list,
			// stopping at the first one that has both a control collection and the property.
			property = null;
			InitProperty(context.Instance);

			if (property == null && context.Instance is System.Web.UI.Design.ControlDesigner)
			{
				InitProperty(((System.Web.UI.Design.ControlDesigner)context.Instance).Component);
			}

			if (property == null && context.Instance is DesignerActionList)
			{
				InitProperty(((DesignerActionList)context.Instance).Component);
			}

            if (property == null)
				return value;
            
			service  = provider.GetService( typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			if (service == null)
				return value;

			// Init Members
			this.context = context;
			this.list.Items.Clear();

			// Get ControlCollection From Control's Page  
			FillDropDownList(GetControls(control));

			service.DropDownControl(list);
             
			return value;
		}

		private System.Web.UI.ControlCollection GetControls(object o)
		{
			System.Web.UI.Control ctrl = o as System.Web.UI.Control;
			if ((ctrl != null) && (ctrl.Page != null))
			{
				return ctrl.Page.Controls;
			}
			PropertyDescriptor prop = TypeDescriptor.GetProperties(o).Find("Controls", false);

			if (prop == null)
				return null;

			return prop.GetValue(o) as System.Web.UI.ControlCollection;
		}

		private void InitProperty(object o)
		{
			if (GetControls(o) == null)
				return;

			control  = o;
			property = TypeDescriptor.GetProperties(o).Find(propName, true);

			if ( property == null)
				return;

			propValue = property.GetValue(o) as string;

			return;
		}

		//
		// Recursive Method, Looks through the Control's Tree
		//
		// Create DropDown		
		private void FillDropDownList(System.Web.UI.ControlCollection controls)
		{
			// If We have no controls, get out of here
			if(	controls == null || controls.Count < 1)
				return;

			// propValue is null when the property is unset or is not a string: nothing is preselected.
			string s = (propValue ?? string.Empty).ToLower(System.Globalization.CultureInfo.InvariantCulture);

			// Otherwise, compile the DropDownlist
			for(int i = 0; i <controls.Count; i++)
			{	
				System.Web.UI.Control tmpControl = controls[i];
				// Ignore the Control we are editing.
				if(control == tmpControl)
					continue;
				
				// Control must be a linked callback manager, and it must not 
				// be one of the edited control's ancestors.
				if( tmpControl is Shared.ILinkedCallBackManager )
				{	
					// Walks up from the edited control; the loop ends either on the candidate,
					// meaning it is an ancestor, or on null.
					System.Web.UI.Control parentControl = control as System.Web.UI.Control;
					// Get Controls Parent
					while (parentControl != null)
					{
						parentControl = parentControl.Parent;

						// Once We hit a match, break
						if(parentControl == tmpControl)
							break;
					}

					// If not contained in controls tree, Add
					if(parentControl == null)			
					{
						// We use UniqueID, because we need the relationship to be explicit to avoid conflicts.
						string controlID = tmpControl.UniqueID;

						int index = list.Items.Add(controlID);

						//
						// If we find a match, be sure to highlight it in the 
						// collection box.
						if(s.Equals(controlID.ToLower(System.Globalization.CultureInfo.InvariantCulture)))
								list.SelectedIndex = index;

					}
				}

				// Otherwise If Control hasControls, recurse into control
				else if(tmpControl.HasControls())
				{
					// Containers that are callback managers themselves are not searched, so
					// managers nested inside them are not listed.
					FillDropDownList(tmpControl.Controls);
				}

			}

			// Finished Adding
		}

		// Drop-down editing
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context ) 
		{
			if (context != null && context.Instance != null)
			{
				return UITypeEditorEditStyle.DropDown;
			}
			return base.GetEditStyle( context );
		}

		// We don't paint
		public override bool GetPaintValueSupported( ITypeDescriptorContext context ) 
		{
			return false;
		}

		// value change
		private void ValueChanged( object sender, EventArgs e )
		{
			if ( service != null && control != null && property != null)
			{
				try
				{	// If set value fails, don't set the context
					// A failed set leaves the drop-down open and raises no change notification.
					property.SetValue(control, list.SelectedItem.ToString());
				}
				catch(Exception)
				{
					return;
				}
				service.CloseDropDown();
				context.OnComponentChanged();
			}
        }
	}
}
