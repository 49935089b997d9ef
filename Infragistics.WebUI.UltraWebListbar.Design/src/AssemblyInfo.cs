using System.Web.UI;

// The background of the designer's "Start Here" placeholder (UltraWebListbarDesigner.GetDesignTimeHtml).
[assembly: WebResource("Infragistics.WebUI.UltraWebListbar.Design.Office2003BlueBG.png", "image/png")]
