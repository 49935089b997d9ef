using System.Web.UI;

namespace Infragistics.WebUI.UltraWebTab
{
	/// <summary>
	/// String properties kept in a state bag, read back as their default when unset.
	/// </summary>
	internal static class StyleHelper
	{
		/// <summary>The string, or "" for null.</summary>
		internal static string EmptyIfNull(string value)
		{
			return value == null ? string.Empty : value;
		}

		internal static string GetProp(StateBag bag, string key, string def)
		{
			object value = bag[key];
			return value == null ? def : (string)value;
		}

		/// <summary>
		/// Stores the value (null counts as the default); a default is stored only over an earlier
		/// value, so an untouched bag stays empty.
		/// </summary>
		internal static void SetProp(StateBag bag, string key, string value, string def)
		{
			if (value == null)
				value = def;
			if (value == def && bag[key] == null)
				return;
			bag[key] = value;
		}
	}
}
