using System.Web.UI;

// The design-time images of the provider, read through Page.ClientScript.GetWebResourceUrl.
[assembly: WebResource("Infragistics.WebUI.WebScheduleDataProvider.Design.Images.dataSource_OLEDB.png", "image/png")]
[assembly: WebResource("Infragistics.WebUI.WebScheduleDataProvider.Design.Images.dataSource_SQL.png", "image/png")]
[assembly: WebResource("Infragistics.WebUI.WebScheduleDataProvider.Design.Images.formElementBG.png", "image/png")]
[assembly: WebResource("Infragistics.WebUI.WebScheduleDataProvider.Design.Images.formElementBGRight.png", "image/png")]
