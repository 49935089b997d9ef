namespace Infragistics.WebUI.Data
{
	using System;
	using System.ComponentModel;
	using System.Web.UI;
	using Infragistics.WebUI.WebControls;
	using Infragistics.WebUI.WebSchedule;

	/// <summary>
	/// Base of the schedule's data providers: a control without markup of its own that serves the
	/// <see cref="WebScheduleInfo"/> named by <see cref="WebScheduleInfoID"/>. On load it makes itself
	/// that schedule's data provider, so the schedule hands it its reads (<see cref="IDataFetch"/>)
	/// and its writes (<see cref="IDataUpdate"/>).
	/// </summary>
	[Designer("Infragistics.WebUI.WebScheduleDataProvider.Design.WebScheduleDataProviderDesigner, Pelvalio.WebUI.WebScheduleDataProvider.v6.3.Design, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	public abstract class WebScheduleDataProviderBase : SmartWebControl, IDataFetch, IDataUpdate
	{
		private const string WebScheduleInfoIDId = "WebScheduleInfoID";

		/// <summary>The ID of the schedule on the page this provider serves; "" for none.</summary>
		[DefaultValue("")]
		public string WebScheduleInfoID
		{
			get { return this.GetValue(WebScheduleInfoIDId, string.Empty); }
			set { this.SetValue(WebScheduleInfoIDId, value); }
		}

		/// <summary>The schedule named by <see cref="WebScheduleInfoID"/>; null when the page holds none.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WebScheduleInfo WebScheduleInfo
		{
			get
			{
				string id = this.WebScheduleInfoID;
				return id.Length == 0 ? null : this.FindControlInPage(id) as WebScheduleInfo;
			}
		}

		/// <summary>Attaches the provider to its schedule before the schedule fetches its data.</summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			WebScheduleInfo info = this.WebScheduleInfo;
			if (info != null && !this.IsDesignMode)
				info.DataProvider = this;
		}

		/// <summary>Reads the activities, resources and recurrences of the context's window into its schedule.</summary>
		public abstract void Fetch(DataContext context);

		/// <summary>Stores the context's added, changed or deleted activity.</summary>
		public abstract void Update(DataContext context);

		protected override SmartRenderer CreateRenderer()
		{
			return new SmartRenderer(this);
		}

		/// <summary>A provider has no markup on the page.</summary>
		protected override void Render(HtmlTextWriter writer)
		{
		}
	}
}
