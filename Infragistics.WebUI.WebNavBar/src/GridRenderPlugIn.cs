using System;
using System.IO;
using System.Text;
using System.Web.UI;

namespace Infragistics.WebUI.WebNavBar
{
	/// <summary>Writes a docked bar.</summary>
	public delegate void RenderDelegate(HtmlTextWriter output);

	/// <summary>
	/// Lets a grid draw the docked bar: above its table for <see cref="NavBarPosition.Top"/>, below
	/// it for <see cref="NavBarPosition.Bottom"/>; a floating bar is not drawn by the grid.
	/// </summary>
	public class GridRenderPlugIn
	{
		private readonly RenderDelegate render;
		private readonly WebNavBar owner;
		private NavBarPosition position;

		public GridRenderPlugIn(RenderDelegate render, NavBarPosition position, WebNavBar owner)
		{
			this.render = render;
			this.position = position;
			this.owner = owner;
		}

		public NavBarPosition Position { get { return position; } set { position = value; } }

		public void Register(UltraWebGrid.UltraWebGrid grid)
		{
			Unregister(grid);
			grid.BeforeRenderTable += BeforeTable;
			grid.AfterRenderTable += AfterTable;
		}

		public void Unregister(UltraWebGrid.UltraWebGrid grid)
		{
			grid.BeforeRenderTable -= BeforeTable;
			grid.AfterRenderTable -= AfterTable;
		}

		private void BeforeTable(UltraWebGrid.UltraWebGrid grid, HtmlTextWriter writer)
		{
			if (position == NavBarPosition.Top)
				render(writer);
		}

		private void AfterTable(UltraWebGrid.UltraWebGrid grid, HtmlTextWriter writer)
		{
			if (position == NavBarPosition.Bottom)
				render(writer);
		}
	}
}

/// <summary>
/// Passes HTML on, turning each image URL "…/&lt;Prefix&gt;$res/&lt;file&gt;" into the web resource URL of
/// "&lt;namespace of the type&gt;.Images.&lt;Prefix&gt;.&lt;file&gt;" in the type's assembly.
/// </summary>
internal class EmbeddedImageFilterWriter : TextWriter
{
	private const string Marker = "$res/";
	private readonly Page page;
	private readonly Type type;
	private readonly TextWriter inner;
	// The URL-like run of characters not yet passed on.
	private readonly StringBuilder pending = new StringBuilder();

	public EmbeddedImageFilterWriter(Page page, Type type, TextWriter inner)
	{
		this.page = page;
		this.type = type;
		this.inner = inner;
	}

	public override Encoding Encoding { get { return inner.Encoding; } }

	public override void Write(char value)
	{
		if (char.IsWhiteSpace(value) || value == '"' || value == '\'' || value == '<' || value == '>' || value == '(' || value == ')')
		{
			FlushPending();
			inner.Write(value);
		}
		else
			pending.Append(value);
	}

	public override void Write(string value)
	{
		if (value != null)
			foreach (char c in value)
				Write(c);
	}

	public override void Write(char[] buffer, int index, int count)
	{
		for (int i = 0; i < count; i++)
			Write(buffer[index + i]);
	}

	public override void Flush()
	{
		FlushPending();
		inner.Flush();
	}

	private void FlushPending()
	{
		string token = pending.ToString();
		pending.Length = 0;
		int marker = token.IndexOf(Marker, StringComparison.Ordinal);
		if (marker > 0)
		{
			int start = token.LastIndexOf('/', marker - 1) + 1;
			string name = type.Namespace + ".Images." + token.Substring(start, marker - start) + "." + token.Substring(marker + Marker.Length);
			token = page.ClientScript.GetWebResourceUrl(type, name);
		}
		inner.Write(token);
	}
}
