/*
 * A design-time drop-down editor that lists page controls in a checked list and writes the checked
 * controls' unique IDs back to a panel as a comma-separated string. EditValue finds the panel,
 * lowercases the current IDs and walks the page's control tree through FillDropDownList.
 * FillDropDownList passes each candidate to AddToList, which adds it once and pre-checks it if its
 * ID was in the current value. Checking an item only sets a flag. When the list loses focus,
 * GetNewValue joins the checked IDs and assigns them to TriggerControlIDs or RefreshTargetIDs,
 * chosen by the constructor flag, and then the drop-down closes.
 */
namespace Infragistics.WebUI.Misc.Design
{
	using System;
	using System.Web.UI;
	using System.Text;
	using System.Drawing;
	using System.Drawing.Design;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using System.Globalization;

	using Infragistics.WebUI.Shared;

	public class AsyncPostBackListEditor : UITypeEditor
	{
		private WebAsyncRefreshPanel control;
		private CheckedListBox checkedList;
		private ITypeDescriptorContext context;
		private IWindowsFormsEditorService service;
		private bool modified;
		private bool trigger;
		/// <summary>
		/// Lowercased IDs from the edited value. AddToList reads its length, so it is non-null only
		/// while EditValue runs the fill.
		/// </summary>
		private string [] ids;
		/// <summary>
		/// Length of the longest item text, used to size the list. Nothing resets it, so it only
		/// grows across edits.
		/// </summary>
		private int maxLength;

		internal AsyncPostBackListEditor(bool trigger)
		{
			this.trigger = trigger;

			checkedList = new CheckedListBox();
			checkedList.BorderStyle = BorderStyle.None;
			checkedList.CheckOnClick = true;
			// ItemCheck only marks the edit as modified, while Leave commits the change and closes
			// the drop-down.
			checkedList.ItemCheck += new ItemCheckEventHandler( this.ListCheckChange );
			checkedList.Leave += new EventHandler( this.ListLostFocus );
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context == null || context.Instance == null || provider == null)
			{
				return value;
			}

			// The panel may be the instance itself or the component of a control designer or
			// action list.
			control = context.Instance as WebAsyncRefreshPanel;
			if (control == null && context.Instance is System.Web.UI.Design.ControlDesigner)
			{
				control = ((System.Web.UI.Design.ControlDesigner) context.Instance).Component as WebAsyncRefreshPanel;
			}

			if (control == null && context.Instance is System.ComponentModel.Design.DesignerActionList)
			{
				control = ((System.ComponentModel.Design.DesignerActionList) context.Instance).Component as WebAsyncRefreshPanel;
			}

			// The tree walk starts from the page's controls, so there is nothing to list without a
			// page.
			if (control == null || control.Page == null)
			{
				return value;
			}

			service = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

			if (service == null)
			{
				return value;
			}

			this.context = context;

			// The fields outlive a single edit, so they are reset here before each one.
			modified = false;
			checkedList.Items.Clear();

			string selectedIDs = value as string;

			if (selectedIDs == null || selectedIDs.Length == 0)
			{
				ids = new string[] {};
			}else{
				// For example, "Button1,Label1" becomes {"button1","label1"}.
				ids = selectedIDs.Split(',');
				for(int i = 0;i < ids.Length;i++)
				{
					ids[i] = ids[i].ToLower(CultureInfo.InvariantCulture);
				}
			}

			this.FillDropDownList(control.Page.Controls,control);
			ids = null;

			// For example, a font height of 13 and a maxLength of 30 give 13*30*4/9+35 = 173+35 =
			// 208 pixels, using integer division.
			checkedList.Width = checkedList.Font.Height * maxLength * 4/9 + 35;
			// The call blocks until ListLostFocus calls CloseDropDown.
			service.DropDownControl(checkedList);

			// The original value is returned because the new value is assigned directly to the
			// panel in ListLostFocus.
			return value;

		}
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if (context != null && context.Instance != null)
			{
				return UITypeEditorEditStyle.DropDown;
			}

			return base.GetEditStyle (context);
		}

		public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
		{
			return false;
		}
		private void FillDropDownList(ControlCollection controls, object owner)
		{
			if (controls == null || controls.Count < 1)
			{
				return;
			}

			for (int i = 0; i < controls.Count; i++)
			{
				System.Web.UI.Control control = controls[i];

				// Skipping the owner also leaves the panel's own children out of the list.
				if (owner == control)
				{
					continue;
				}

				string uniqueID = control.UniqueID;

				// Controls without an ID are never listed, but their children are still searched.
				if (uniqueID == null || uniqueID.Length == 0)
				{
					if (!(control is ISupportSpellCheck) && control.HasControls())
					{
						this.FillDropDownList(control.Controls,owner);
					}

					continue;
				}

				if (control.ID == null || control.ID.Length == 0)
				{
					if (!(control is ISupportSpellCheck) && control.HasControls())
					{
						this.FillDropDownList(control.Controls,owner);
					}

					continue;
				}
				
				// These controls are listed in both modes, and the walk descends into them only if
				// they are naming containers or panels.
				if (control is ICallBackResponseRenderer)
				{
					this.AddToList(control);

					if (control is INamingContainer || control is WebAsyncRefreshPanel)
					{
						if (!(control is ISupportSpellCheck) && control.HasControls())
						{
							this.FillDropDownList(control.Controls,owner);
						}

						continue;
					}
					else
					{
						continue;
					}
				}
				
				// In trigger mode, controls that handle postback events or expose an AutoPostBack
				// property (found ignoring case) are listed.
				if (trigger)
				{
					if (control is IPostBackEventHandler)
					{
						this.AddToList(control);
					}else if (TypeDescriptor.GetProperties(control).Find("AutoPostBack", true) != null)
					{
						this.AddToList(control);
					}

					// Only naming containers are descended into in trigger mode.
					if (control is INamingContainer)
					{
						if (!(control is ISupportSpellCheck) && control.HasControls())
						{
							this.FillDropDownList(control.Controls,owner);
						}

						continue;
					}

					continue;
				}

				// In refresh mode, only these input, label and image types are listed, and their
				// children are not searched.
				if (control is System.Web.UI.WebControls.CheckBox || control is System.Web.UI.WebControls.DropDownList || control is System.Web.UI.WebControls.TextBox || control is System.Web.UI.WebControls.Label || control is System.Web.UI.WebControls.Image || control is System.Web.UI.HtmlControls.HtmlTextArea || control is System.Web.UI.HtmlControls.HtmlSelect || control is System.Web.UI.HtmlControls.HtmlInputCheckBox || control is System.Web.UI.HtmlControls.HtmlInputText || control is System.Web.UI.HtmlControls.HtmlImage)
				{
					this.AddToList(control);

					continue;
				}

				if (!(control is ISupportSpellCheck) && control.HasControls())
				{
					this.FillDropDownList(control.Controls,owner);
				}
			}
		}
		private void AddToList(System.Web.UI.Control control)
		{
			string id = control.UniqueID;
			// A control whose UniqueID is already listed is skipped.
			foreach (ItemWithValueAndText item in checkedList.Items)
			{
				if (item.Value.Equals(id))
				{
					return;
				}
			}

			string type = control.GetType().ToString();

			// This strips the namespace, so "System.Web.UI.WebControls.TextBox" becomes "TextBox"
			// and the item text becomes "TextBox1 [TextBox]".
			int i = type.LastIndexOf(".");
			if (i > 0)
			{
				type = type.Substring(i+1);
			}

			string text = string.Format("{0} [{1}]", id, type);


			ItemWithValueAndText newItem = new ItemWithValueAndText(id, text);

			int itemLength = text.Length;
			if (itemLength > maxLength)
			{
				maxLength = itemLength;
			}

			int index = checkedList.Items.Add(newItem);

			// Both sides are lowercased, so pre-checking ignores case while Value keeps the
			// original case.
			id = id.ToLower(CultureInfo.InvariantCulture);
			for(int i1 = 0; i1 < ids.Length;i1++)
			{
				if (ids[i1].Equals(id))
				{
					checkedList.SetItemChecked(index, true);
					return;
				}
			}

		}
		private string GetNewValue()
		{
			StringBuilder sb = new StringBuilder();

			CheckedListBox.CheckedItemCollection items = this.checkedList.CheckedItems;

			// The separator goes between items only, so checked "A" and "B" give "A,B".
			int l = items.Count - 1;
			for(int i = 0; i <= l; i++)
			{
				ItemWithValueAndText item = items[i] as ItemWithValueAndText;
				if (item == null)
				{
					continue;
				}
				sb.Append(item.Value);
				if (i < l)
				{
					sb.Append(',');
				}
			}

			return sb.ToString();

		}

		private void ListCheckChange(object sender, ItemCheckEventArgs e)
		{
			// These events can fire before any EditValue call has set up the state.
			if (service == null || control == null || context == null)
			{
				return;
			}
			modified = true;
		}

		private void ListLostFocus(object sender, EventArgs e)
		{
			if (service == null || control == null || context == null)
			{
				return;
			}

			// An unmodified list leaves the property untouched, but the component-changed
			// notification below is still raised.
			if (modified)
			{
				if (trigger)
				{
					control.TriggerControlIDs = this.GetNewValue();
				}else{
					control.RefreshTargetIDs = this.GetNewValue();
				}
			}

			service.CloseDropDown();
			context.OnComponentChanged();

		}
	}

	public class TriggerControlIDsEditor : AsyncPostBackListEditor
	{
		public TriggerControlIDsEditor() : base(true){}
	}

	public class RefreshTargetIDsEditor : AsyncPostBackListEditor
	{
		public RefreshTargetIDsEditor() : base(false){}
	}

	/// <summary>
	/// The list entry: Value holds the UniqueID, and ToString supplies the displayed text.
	/// </summary>
	class ItemWithValueAndText
	{
		internal string Value;
		internal string Text;

		internal ItemWithValueAndText(string value, string text)
		{
			Value = value;
			Text = text;
		}
		public override string ToString()
		{
			return Text;
		}
	}
}
