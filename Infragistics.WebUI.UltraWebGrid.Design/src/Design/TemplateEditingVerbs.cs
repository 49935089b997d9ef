using System.Web.UI.Design;

namespace Infragistics.WebUI.UltraWebGrid.Design
{
	/// <summary>The verb that edits a band's RowEditTemplate.</summary>
	internal class BandsTemplateEditingVerb : TemplateEditingVerb
	{
		public UltraGridBand band;

		public BandsTemplateEditingVerb(string text, int index, UltraGridDesigner designer) : base(text, index, designer)
		{
		}
	}

	/// <summary>The verb that edits a templated column's header, cell and footer templates.</summary>
	internal class ColumnsTemplateEditingVerb : TemplateEditingVerb
	{
		public TemplatedColumn column;

		public ColumnsTemplateEditingVerb(string text, int index, UltraGridDesigner designer) : base(text, index, designer)
		{
		}
	}
}
