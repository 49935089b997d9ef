namespace Infragistics.WebUI.WebSchedule
{
	using System;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using System.Globalization;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	/// <summary>
	/// A date picker: a text box with the date (<see cref="Format"/>), a button that opens a
	/// <see cref="WebCalendar"/> below it, and the calendar, shown from the start when
	/// <see cref="DropDownVisible"/> is set. The posted text, or a day clicked in the calendar,
	/// becomes <see cref="Value"/>.
	/// </summary>
	[ToolboxData("<{0}:WebDateChooser runat=server></{0}:WebDateChooser>"), ParseChildren(true), PersistChildren(false),
	Designer("Infragistics.WebUI.WebSchedule.Design.WebDateChooserDesigner, Pelvalio.WebUI.WebDateChooser.v6.3.Design, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb"),
	DefaultProperty("Value"), DefaultEvent("ValueChanged"), ValidationProperty("Text")]
	public class WebDateChooser : WebControl, INamingContainer, IPostBackDataHandler, ICanDropDown
	{
		private const string ValueId = "Value";
		private static readonly object ValueChangedKey = new object();
		private WebCalendar calendar;

		public WebDateChooser() : base(HtmlTextWriterTag.Span)
		{
		}

		/// <summary>The date chosen (a <see cref="DateTime"/>), or null; text is read in the current culture.</summary>
		[Bindable(true), DefaultValue(null), TypeConverter(typeof(StringConverter))]
		public object Value
		{
			get { return this.ViewState[ValueId]; }
			set
			{
				if (value is string)
					value = ((string)value).Trim().Length == 0 ? null : (object)DateTime.Parse((string)value, CultureInfo.CurrentCulture);
				else if (value is DBNull)
					value = null;
				this.ViewState[ValueId] = value == null ? null : (object)((DateTime)value).Date;
			}
		}

		[DefaultValue(DateFormat.Short)]
		public DateFormat Format
		{
			get { object format = this.ViewState["Format"]; return format == null ? DateFormat.Short : (DateFormat)format; }
			set { this.ViewState["Format"] = value; }
		}

		/// <summary>Whether the date may be typed in the text box; otherwise it is read-only.</summary>
		[DefaultValue(true)]
		public bool Editable
		{
			get { object editable = this.ViewState["Editable"]; return editable == null || (bool)editable; }
			set { this.ViewState["Editable"] = value; }
		}

		/// <summary>The text shown when there is no date.</summary>
		[DefaultValue("")]
		public string NullDateLabel
		{
			get { return (string)this.ViewState["NullDateLabel"] ?? string.Empty; }
			set { this.ViewState["NullDateLabel"] = value; }
		}

		/// <summary>The date as shown, or <see cref="NullDateLabel"/>; setting it parses the text.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Text
		{
			get
			{
				object value = this.Value;
				return value == null ? this.NullDateLabel
					: ((DateTime)value).ToString(this.Format == DateFormat.Long ? "D" : "d", CultureInfo.CurrentCulture);
			}
			set { this.Value = value == this.NullDateLabel ? null : value; }
		}

		/// <summary>Whether the calendar is shown open.</summary>
		[DefaultValue(false)]
		public bool DropDownVisible
		{
			get { object visible = this.ViewState["DropDownVisible"]; return visible != null && (bool)visible; }
			set { this.ViewState["DropDownVisible"] = value; }
		}

		/// <summary>The drop-down calendar.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public WebCalendar Calendar
		{
			get
			{
				this.EnsureChildControls();
				return this.calendar;
			}
		}

		public event EventHandler ValueChanged
		{
			add { this.Events.AddHandler(ValueChangedKey, value); }
			remove { this.Events.RemoveHandler(ValueChangedKey, value); }
		}

		protected virtual void OnValueChanged(EventArgs e)
		{
			EventHandler handler = (EventHandler)this.Events[ValueChangedKey];
			if (handler != null)
				handler(this, e);
		}

		protected override void CreateChildControls()
		{
			this.Controls.Clear();
			this.calendar = new WebCalendar();
			this.calendar.ID = "Calendar";
			this.calendar.ValueChanged += delegate
			{
				this.Value = this.calendar.Value;
				this.OnValueChanged(EventArgs.Empty);
			};
			this.Controls.Add(this.calendar);
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			if (this.Page != null)
				this.Page.RegisterRequiresPostBack(this);
			object value = this.Value;
			this.Calendar.Value = (DateTime?)value;
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			// On a design surface the text box and the button are the designer's regions 0 and 1.
			bool design = this.Site != null && this.Site.DesignMode;
			if (design)
				writer.AddAttribute("_designerRegion", "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
			writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_input");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, this.UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Value, this.Text);
			if (!this.Editable)
				writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "readonly");
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			// The button shows or hides the calendar below.
			if (design)
				writer.AddAttribute("_designerRegion", "1");
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, "&#9660;", false);
			writer.AddAttribute(HtmlTextWriterAttribute.Onclick,
				"var d=document.getElementById('" + this.ClientID + "_drop');d.style.display=d.style.display=='none'?'':'none';");
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_drop");
			if (!this.DropDownVisible)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			this.Calendar.RenderControl(writer);
			writer.RenderEndTag();
		}

		/// <summary>Takes the posted text as the date; text that is not a date leaves the date as it was.</summary>
		public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			string text = postCollection[postDataKey];
			if (text == null || text == this.Text)
				return false;
			object old = this.Value;
			try
			{
				this.Text = text;
			}
			catch (FormatException)
			{
				return false;
			}
			return !object.Equals(old, this.Value);
		}

		public void RaisePostDataChangedEvent()
		{
			this.OnValueChanged(EventArgs.Empty);
		}
	}
}
