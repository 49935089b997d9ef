using System;
using System.ComponentModel;

namespace Infragistics.WebUI.UltraWebGrid.Design
{
	/// <summary>
	/// A description whose text is a key of the design assembly's string table.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private bool loaded = false;

		public LocalizedDescriptionAttribute(string description)
			: base(description)
		{
		}

		public override string Description
		{
			get
			{
				// The key is looked up once; later reads return the stored text.
				if (!loaded)
				{
					loaded = true;
					base.DescriptionValue = SR.GetString(base.Description);
				}
				return base.Description;
			}
		}
	}
}
