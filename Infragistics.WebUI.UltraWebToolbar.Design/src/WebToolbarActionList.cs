/*
 * Builds the designer smart-tag panel for an UltraWebToolbar: commands that add toolbar items, and
 * editors for two toolbar properties, with every caption and tooltip read from SR. The constructor
 * keeps the toolbar and looks up its Movable and ItemWidthDefault property descriptors. The two
 * panel properties read and write the toolbar through those descriptors. Each Add method appends
 * to the toolbar's Items and then calls the base OnComponentChanged.
 */
namespace Infragistics.WebUI.UltraWebToolbar.Design
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Design;
	using System.Web.UI.WebControls;
	using Infragistics.WebUI.Design;
	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.UltraWebToolbar;
    using System.Reflection;
	
	/// <summary>
	/// WebToolbarActionList.
	/// </summary>
	internal class WebToolbarActionList : DesignerBaseDesignerActionList
	{
		
		#region Member Variables	
		
		PropertyDescriptor		propMovable;
		PropertyDescriptor		propItemWidthDefault;
		UltraWebToolbar			toolbar;
		
		#endregion //Member Variables	
		
			
		#region Construction

		/// <summary>
		/// WebToolbarActionList constructor
		/// </summary>
		/// <param name="component">The corresponding WebToolbarActionList component</param>
		/// <param name="onQuickDesignClick">Event handler.</param>
		public WebToolbarActionList( IComponent component, EventHandler onQuickDesignClick ): base( component, onQuickDesignClick )
		{
			// Only an UltraWebToolbar fills these fields; for any other component, the toolbar and
			// both descriptors stay null. The actions and properties below use them without
			// checks.
			if ( component != null && component is UltraWebToolbar )
			{
				this.toolbar = (UltraWebToolbar)component;

				// The panel properties write through these descriptors instead of the toolbar's
				// own setters, so edits from the panel go through TypeDescriptor.
				this.propMovable					= TypeDescriptor.GetProperties(this.toolbar)["Movable"];
				this.propItemWidthDefault			= TypeDescriptor.GetProperties(this.toolbar)["ItemWidthDefault"];
			}
		}

		#endregion //Construction

		#region Base Class Overrides
		
		/// <summary>
		/// Returns the collection of DesignerActionItem objects contained in the list.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.ComponentModel.Design.DesignerActionItem" />
		/// array that contains the items in this list.
		/// </returns>
		public override DesignerActionItemCollection GetSortedActionItems()
		{
			// The base class's items come first, and the toolbar entries are appended after them.
			DesignerActionItemCollection items = base.GetSortedActionItems();

			// Toolbar items
			//
			items.Add( new DesignerActionHeaderItem( SR.GetString("SmartTag_ToolbarItems") ) );
			// Each method item refers to a public method of this class by its name as a string, so
			// renaming a method means changing the string too. The final true also offers the item
			// as a designer verb.
			items.Add( new DesignerActionMethodItem( this, "AddButton",			SR.GetString("SmartTag_AddButton"),				"ItemsManagement",	SR.GetString("SmartTag_ToolTip_AddButton"),			true ) );
			items.Add( new DesignerActionMethodItem( this, "AddTextBox",		SR.GetString("SmartTag_AddTextBox"),			"ItemsManagement",	SR.GetString("SmartTag_ToolTip_AddTextBox"),		true ) );
			items.Add( new DesignerActionMethodItem( this, "AddLabel",			SR.GetString("SmartTag_AddLabel"),				"ItemsManagement",	SR.GetString("SmartTag_ToolTip_AddLabel"),			true ) );
			items.Add( new DesignerActionMethodItem( this, "AddSeparator",		SR.GetString("SmartTag_AddSeparator"),			"ItemsManagement",	SR.GetString("SmartTag_ToolTip_AddSeparator"),		true ) );
			items.Add( new DesignerActionMethodItem( this, "AddCustom",			SR.GetString("SmartTag_AddCustomControl"),		"ItemsManagement",	SR.GetString("SmartTag_ToolTip_AddCustomControl"),	true ) );

			// Toolbar properties
			//
			items.Add( new DesignerActionHeaderItem( SR.GetString("SmartTag_ToolbarProperties") )	);
			// These items bind by name to the Movable and ItemWidthDefault properties of this
			// class, not to the toolbar directly.
			items.Add( new DesignerActionPropertyItem( "Movable",				SR.GetString("SmartTag_MakeFloatable"),			"Properties",		SR.GetString("SmartTag_ToolTip_MakeFloatable")		));
			items.Add( new DesignerActionPropertyItem( "ItemWidthDefault",		SR.GetString("SmartTag_ItemWidthDefault"),		"Properties",		SR.GetString("SmartTag_ToolTip_ItemDefaultWidth")		));

			return items;
		}

		#endregion	// Base Class Overrides

		#region Actions
		
		public void AddButton()
		{
			// The new button is numbered one past the current item count. For example, with 3
			// items it gets 4. SR.GetString inserts that number into the resource text.
			int baseIndex = this.toolbar.Items.Count + 1;
			this.toolbar.Items.AddButton(string.Format(SR.GetString("LD_P_DefaultButtonText", baseIndex)));
			this.OnComponentChanged();
		}
		
		public void AddTextBox()
		{
			// Text boxes start with empty text, so no number is computed.
			this.toolbar.Items.AddTextBox(string.Empty);
			this.OnComponentChanged();
		}

		public void AddLabel()
		{
			// The label is numbered the same way as a button: item count plus one.
			int baseIndex = this.toolbar.Items.Count + 1;
			this.toolbar.Items.AddLabel(string.Format(SR.GetString("LD_P_DefaultLabelText", baseIndex)));
			this.OnComponentChanged();
		}

		public void AddSeparator()
		{
			this.toolbar.Items.AddSeparator();
			this.OnComponentChanged();
		}

		public void AddCustom()
		{
			// The tag starts at item count plus one and goes up until IndexOf no longer finds it.
			// For example, with 2 items, Custom3 is tried first; if Custom3 is found, Custom4 is
			// used.
			int baseIndex = this.toolbar.Items.Count + 1;
			string tag = string.Format("Custom{0}", baseIndex ); 
			while ( this.toolbar.Items.IndexOf( tag ) >= 0 )
				tag = string.Format("Custom{0}", ++baseIndex );

			this.toolbar.Items.AddCustom( tag );
			this.OnComponentChanged();
		}

		#endregion //Actions

		#region Properties

		public bool Movable
		{
			get
			{
				// The cast assumes the descriptor's value is a bool.
				return (bool)this.propMovable.GetValue(this.toolbar);
			}

			set
			{
				this.propMovable.SetValue(this.toolbar, value );
			}
		}


		public Unit ItemWidthDefault
		{
			get
			{
				// The cast assumes the descriptor's value is a Unit.
				return (Unit)this.propItemWidthDefault.GetValue(this.toolbar);
			}

			set
			{
				this.propItemWidthDefault.SetValue(this.toolbar, value );
			}
		}

		#endregion //Properties

	}

}
