namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Web.UI;

	/// <summary>
	/// What every item or node at one depth shares: its CSS classes, its image and whether it
	/// shows check boxes. An item's own value wins over its level's.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Level
	{
		private int index;
		private CheckBoxes levelCheckBoxes = CheckBoxes.True;
		private string levelClass = string.Empty;
		private string levelHiliteClass = string.Empty;
		private string levelHoverClass = string.Empty;
		private string levelImage = string.Empty;
		private string levelIslandClass = string.Empty;

		/// <summary>Creates the level of depth 0.</summary>
		public Level()
		{
		}

		/// <summary>The depth the level describes: 0 for the top.</summary>
		[DefaultValue(0)]
		public int Index { get { return this.index; } set { this.index = value; } }

		/// <summary>False hides the check boxes of the level's items.</summary>
		[DefaultValue(CheckBoxes.True)]
		public CheckBoxes LevelCheckBoxes { get { return this.levelCheckBoxes; } set { this.levelCheckBoxes = value; } }

		/// <summary>The CSS class of the level's items.</summary>
		[DefaultValue(""), Editor(typeof(ClassUIEditor), typeof(UITypeEditor))]
		public string LevelClass { get { return this.levelClass; } set { this.levelClass = value ?? string.Empty; } }

		/// <summary>The CSS class of the level's selected item.</summary>
		[DefaultValue(""), Editor(typeof(ClassUIEditor), typeof(UITypeEditor))]
		public string LevelHiliteClass { get { return this.levelHiliteClass; } set { this.levelHiliteClass = value ?? string.Empty; } }

		/// <summary>The CSS class of the level's item under the pointer.</summary>
		[DefaultValue(""), Editor(typeof(ClassUIEditor), typeof(UITypeEditor))]
		public string LevelHoverClass { get { return this.levelHoverClass; } set { this.levelHoverClass = value ?? string.Empty; } }

		/// <summary>The image of the level's items that have none of their own.</summary>
		[DefaultValue(""), UrlProperty, Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		public string LevelImage { get { return this.levelImage; } set { this.levelImage = value ?? string.Empty; } }

		/// <summary>The CSS class of the islands that hold the level's items.</summary>
		[DefaultValue(""), Editor(typeof(ClassUIEditor), typeof(UITypeEditor))]
		public string LevelIslandClass { get { return this.levelIslandClass; } set { this.levelIslandClass = value ?? string.Empty; } }

		internal bool IsEmpty
		{
			get
			{
				return this.levelCheckBoxes == CheckBoxes.True && this.levelClass.Length == 0 && this.levelHiliteClass.Length == 0
					&& this.levelHoverClass.Length == 0 && this.levelImage.Length == 0 && this.levelIslandClass.Length == 0;
			}
		}

		/// <summary>Empty, so the designer shows no text for the level.</summary>
		public override string ToString()
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// The levels of a menu or tree, by depth. Reading a depth that has no level yet makes one,
	/// so every depth has its level.
	/// </summary>
	public class Levels : IList
	{
		private readonly ArrayList list = new ArrayList();

		/// <summary>The number of levels made so far.</summary>
		public int Count { get { return this.list.Count; } }

		/// <summary>The level of the depth, made when missing.</summary>
		public Level this[int index]
		{
			get
			{
				if (index < 0)
					throw new ArgumentOutOfRangeException("index");
				while (this.list.Count <= index)
				{
					Level level = new Level();
					level.Index = this.list.Count;
					this.list.Add(level);
				}
				return (Level)this.list[index];
			}
		}

		/// <summary>Puts the level at the depth of its <see cref="Level.Index"/>.</summary>
		public Level Add(Level level)
		{
			_ = this[level.Index];
			this.list[level.Index] = level;
			return level;
		}

		/// <summary>Removes every level.</summary>
		public void Clear()
		{
			this.list.Clear();
		}

		/// <summary>Walks the levels.</summary>
		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}

		object IList.this[int index] { get { return this[index]; } set { this.Add((Level)value); } }
		int IList.Add(object value) { return this.Add((Level)value).Index; }
		void IList.Insert(int index, object value) { this.Add((Level)value); }
		void IList.Remove(object value) { int i = this.list.IndexOf(value); if (i >= 0) this.list[i] = new Level { Index = i }; }
		void IList.RemoveAt(int index) { if (index < this.list.Count) this.list[index] = new Level { Index = index }; }
		bool IList.Contains(object value) { return this.list.Contains(value); }
		int IList.IndexOf(object value) { return this.list.IndexOf(value); }
		bool IList.IsFixedSize { get { return false; } }
		bool IList.IsReadOnly { get { return false; } }
		void ICollection.CopyTo(Array array, int index) { this.list.CopyTo(array, index); }
		bool ICollection.IsSynchronized { get { return false; } }
		object ICollection.SyncRoot { get { return this.list.SyncRoot; } }

		/// <summary>Empty, so the designer shows no text for the levels.</summary>
		public override string ToString()
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// The CSS classes a menu or tree writes into the page: each style's rules under its
	/// <b>CssClass</b>.
	/// </summary>
	public class Styles : System.Collections.Generic.List<Style>
	{
		/// <summary>Removes the styles whose CSS class is the name.</summary>
		public void Remove(string cssClass)
		{
			this.RemoveAll(style => style.CssClass == cssClass);
		}

		/// <summary>The style of the CSS class, or null.</summary>
		public Style FromClass(string cssClass)
		{
			return this.Find(style => style.CssClass == cssClass);
		}

		/// <summary>The first of <paramref name="baseName"/>1, 2, ... that no style has as its class.</summary>
		public string GetUniqueStyleName(string baseName)
		{
			for (int i = 1; ; i++)
			{
				string name = baseName + i;
				if (this.FromClass(name) == null)
					return name;
			}
		}

		/// <summary>Writes a style element with one rule per style that has a class and a look.</summary>
		internal void Render(HtmlTextWriter writer, IUrlResolutionService resolver)
		{
			bool open = false;
			foreach (Style style in this)
			{
				if (string.IsNullOrEmpty(style.CssClass))
					continue;
				string css = style.GetStyleAttributes(resolver).Value;
				if (string.IsNullOrEmpty(css))
					continue;
				if (!open)
				{
					writer.AddAttribute("type", "text/css");
					writer.RenderBeginTag(HtmlTextWriterTag.Style);
					open = true;
				}
				writer.WriteLine("." + style.CssClass + " { " + css + " }");
			}
			if (open)
				writer.RenderEndTag();
		}

		/// <summary>Empty, so the designer shows no text for the styles.</summary>
		public override string ToString()
		{
			return string.Empty;
		}
	}
}
