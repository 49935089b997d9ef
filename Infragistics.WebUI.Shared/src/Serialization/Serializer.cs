using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web.UI;
using System.Xml;

namespace Infragistics.WebUI.Util.Serialization
{
	/// <summary>
	/// A control whose presets are filtered by a preset mask: an XML document whose root holds
	/// <c>&lt;Property Name="..." PresetType="Look|Behavior|Layout|Tool"&gt;</c> elements. A mask
	/// property with child Property elements saves only those sub-properties of the object; a child
	/// takes its parent's PresetType unless it names its own.
	/// </summary>
	public interface ISupportPresetSerialization
	{
		/// <summary>The control's preset mask; null saves every property.</summary>
		XmlDocument FilterDocument { get; }
	}

	/// <summary>
	/// The header of a preset file.
	/// </summary>
	public class PresetInfo
	{
		private readonly FileInfo fileInfo;
		private readonly string name;
		private readonly string description;
		private readonly PresetType presetType;
		private readonly string cssLink;
		private readonly string cssImageDirectory;

		/// <summary>Reads the header of the preset file.</summary>
		public PresetInfo(FileInfo fileInfo)
		{
			this.fileInfo = fileInfo;
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(fileInfo.FullName);
			XmlElement root = doc.DocumentElement;
			this.name = root.GetAttribute("Name");
			this.description = root.GetAttribute("Description");
			this.presetType = Serializer.ParsePresetType(root.GetAttribute("PresetType"));
			this.cssLink = root.GetAttribute("CssLink");
			this.cssImageDirectory = root.GetAttribute("CssImageDirectory");
		}

		/// <summary>The preset file.</summary>
		public FileInfo FileInfo { get { return this.fileInfo; } }
		/// <summary>The preset's name.</summary>
		public string Name { get { return this.name; } }
		/// <summary>The preset's description.</summary>
		public string Description { get { return this.description; } }
		/// <summary>The settings the preset holds.</summary>
		public PresetType PresetType { get { return this.presetType; } }
		/// <summary>URL of the style sheet the preset goes with; "" for none.</summary>
		public string CssLink { get { return this.cssLink; } }
		/// <summary>Directory of the style sheet's images; "" for none.</summary>
		public string CssImageDirectory { get { return this.cssImageDirectory; } }
	}

	/// <summary>
	/// Saves and loads controls as XML: presets (the properties the control's preset mask selects
	/// for a <see cref="PresetType"/>) and whole-control snapshots. Properties are written as the
	/// designer persists them: values through their type converters, content objects as nested
	/// Property elements, content lists as Item elements.
	/// </summary>
	public static class Serializer
	{
		/// <summary>The preset mask embedded in the type's assembly under the path; null when there is none.</summary>
		internal static XmlDocument LoadFilterDocument(Type type, string path)
		{
			Stream stream = path == null ? null : type.Assembly.GetManifestResourceStream(path);
			if (stream == null)
				return null;
			using (stream)
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(stream);
				return doc;
			}
		}

		private const int MaxDepth = 12;

		#region Presets

		/// <summary>Saves a preset of the control to a file.</summary>
		public static void SavePreset(ISupportPresetSerialization control, string path, string name, string description, PresetType presetType)
		{
			using (StreamWriter writer = new StreamWriter(path, false, Encoding.UTF8))
				SavePreset(control, writer, name, description, presetType);
		}

		/// <summary>Saves a preset of the control to a stream, left open.</summary>
		public static void SavePreset(ISupportPresetSerialization control, Stream stream, string name, string description, PresetType presetType)
		{
			StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false));
			SavePreset(control, writer, name, description, presetType);
			writer.Flush();
		}

		/// <summary>Saves a preset of the control to a writer.</summary>
		public static void SavePreset(ISupportPresetSerialization control, TextWriter writer, string name, string description, PresetType presetType)
		{
			if (control == null)
				throw new ArgumentNullException("control");
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("Preset");
			doc.AppendChild(root);
			root.SetAttribute("Name", name ?? string.Empty);
			root.SetAttribute("Description", description ?? string.Empty);
			root.SetAttribute("PresetType", presetType == PresetType.All ? "All" : presetType.ToString());
			root.SetAttribute("CssLink", string.Empty);
			root.SetAttribute("CssImageDirectory", string.Empty);
			root.SetAttribute("ControlType", control.GetType().FullName);
			XmlDocument mask = control.FilterDocument;
			WriteProperties(root, control, mask == null ? null : mask.DocumentElement, presetType, null, 0);
			Save(doc, writer);
		}

		/// <summary>Loads a preset file into the control.</summary>
		public static void LoadPreset(ISupportPresetSerialization control, string path, bool reset)
		{
			using (StreamReader reader = new StreamReader(path))
				LoadPreset(control, reader, reset);
		}

		/// <summary>Loads a preset from a stream into the control.</summary>
		public static void LoadPreset(ISupportPresetSerialization control, Stream stream, bool reset)
		{
			LoadPreset(control, new StreamReader(stream), reset);
		}

		/// <summary>
		/// Loads a preset into the control. With <paramref name="reset"/>, the properties the mask
		/// selects for the preset's type are reset first; otherwise the preset is merged in.
		/// </summary>
		public static void LoadPreset(ISupportPresetSerialization control, TextReader reader, bool reset)
		{
			if (control == null)
				throw new ArgumentNullException("control");
			XmlDocument doc = Load(reader);
			XmlElement root = doc.DocumentElement;
			PresetType presetType = ParsePresetType(root.GetAttribute("PresetType"));
			XmlDocument mask = control.FilterDocument;
			if (reset)
				ResetProperties(control, mask == null ? null : mask.DocumentElement, presetType, null, 0);
			ReadProperties(control, root, false, 0);
		}

		internal static PresetType ParsePresetType(string value)
		{
			if (value == null || value.Length == 0)
				return PresetType.All;
			return (PresetType)Enum.Parse(typeof(PresetType), value, true);
		}

		#endregion

		#region Whole control

		/// <summary>Writes every property the designer would persist of the control.</summary>
		public static void SaveAsXml(Control control, TextWriter writer)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("Control");
			doc.AppendChild(root);
			root.SetAttribute("Type", control.GetType().FullName);
			WriteProperties(root, control, null, PresetType.All, null, 0);
			Save(doc, writer);
		}

		/// <summary>
		/// Loads XML written by <see cref="SaveAsXml"/> into the control; with
		/// <paramref name="reset"/>, the control's properties are reset and its lists cleared first.
		/// </summary>
		public static void LoadFromXml(object control, string xml, bool reset)
		{
			XmlDocument doc = Load(new StringReader(xml));
			if (reset)
				ResetProperties(control, null, PresetType.All, null, 0);
			ReadProperties(control, doc.DocumentElement, reset, 0);
		}

		#endregion

		#region Writing

		private static void WriteProperties(XmlElement parent, object value, XmlElement mask, PresetType presetType, string inheritedType, int depth)
		{
			if (value == null || depth > MaxDepth)
				return;
			foreach (PropertyDescriptor property in SerializableProperties(value))
			{
				XmlElement maskEntry;
				string entryType;
				bool restricted;
				if (!Select(property, mask, presetType, inheritedType, out maskEntry, out entryType, out restricted))
					continue;

				if (property.SerializationVisibility == DesignerSerializationVisibility.Content)
				{
					object child = property.GetValue(value);
					if (child == null || child is Control)
						continue;
					XmlElement element = parent.OwnerDocument.CreateElement("Property");
					element.SetAttribute("Name", property.Name);
					IList list = child as IList;
					if (list != null)
					{
						foreach (object item in list)
						{
							if (item == null)
								continue;
							XmlElement itemElement = parent.OwnerDocument.CreateElement("Item");
							itemElement.SetAttribute("Type", item.GetType().AssemblyQualifiedName);
							if (!WriteValue(itemElement, item))
								WriteProperties(itemElement, item, restricted ? maskEntry : null, presetType, entryType, depth + 1);
							element.AppendChild(itemElement);
						}
					}
					else
						WriteProperties(element, child, restricted ? maskEntry : null, presetType, entryType, depth + 1);
					if (element.HasChildNodes)
						parent.AppendChild(element);
				}
				else if (!property.IsReadOnly && property.ShouldSerializeValue(value))
				{
					XmlElement element = parent.OwnerDocument.CreateElement("Property");
					element.SetAttribute("Name", property.Name);
					object current = property.GetValue(value);
					// A value of a property typed object is written by its own type's converter, and that type kept.
					bool typed = property.PropertyType == typeof(object) && current != null;
					if (typed)
						element.SetAttribute("Type", current.GetType().AssemblyQualifiedName);
					if (WriteValue(element, current, typed ? TypeDescriptor.GetConverter(current) : property.Converter))
						parent.AppendChild(element);
				}
			}
		}

		private static bool WriteValue(XmlElement element, object value)
		{
			return WriteValue(element, value, TypeDescriptor.GetConverter(value));
		}

		// Writes the value as a Value attribute when its converter round-trips it through a string.
		private static bool WriteValue(XmlElement element, object value, TypeConverter converter)
		{
			if (value == null)
			{
				element.SetAttribute("Null", "true");
				return true;
			}
			if (converter == null || !converter.CanConvertTo(typeof(string)) || !converter.CanConvertFrom(typeof(string))
				|| converter.GetType() == typeof(TypeConverter) || converter is ExpandableObjectConverter)
				return false;
			element.SetAttribute("Value", converter.ConvertToInvariantString(value));
			return true;
		}

		#endregion

		#region Reading

		private static void ReadProperties(object target, XmlElement parent, bool clearLists, int depth)
		{
			if (target == null || depth > MaxDepth)
				return;
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(target);
			foreach (XmlNode node in parent.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				if (element == null || element.Name != "Property")
					continue;
				PropertyDescriptor property = properties[element.GetAttribute("Name")];
				if (property == null)
					continue;
				if (element.HasAttribute("Value") || element.HasAttribute("Null"))
				{
					if (!property.IsReadOnly)
						property.SetValue(target, ReadValue(element, element.HasAttribute("Type")
							? TypeDescriptor.GetConverter(Type.GetType(element.GetAttribute("Type"), true)) : property.Converter));
					continue;
				}
				object child = property.GetValue(target);
				IList list = child as IList;
				if (list != null && element.SelectSingleNode("Item") != null)
				{
					if (clearLists)
						list.Clear();
					foreach (XmlElement itemElement in element.SelectNodes("Item"))
					{
						Type type = Type.GetType(itemElement.GetAttribute("Type"), true);
						object item;
						if (itemElement.HasAttribute("Value") || itemElement.HasAttribute("Null"))
							item = ReadValue(itemElement, TypeDescriptor.GetConverter(type));
						else
						{
							item = Activator.CreateInstance(type);
							ReadProperties(item, itemElement, clearLists, depth + 1);
						}
						list.Add(item);
					}
				}
				else
					ReadProperties(child, element, clearLists, depth + 1);
			}
		}

		private static object ReadValue(XmlElement element, TypeConverter converter)
		{
			if (element.GetAttribute("Null") == "true")
				return null;
			return converter.ConvertFromInvariantString(element.GetAttribute("Value"));
		}

		#endregion

		#region Reset

		private static void ResetProperties(object value, XmlElement mask, PresetType presetType, string inheritedType, int depth)
		{
			if (value == null || depth > MaxDepth)
				return;
			foreach (PropertyDescriptor property in SerializableProperties(value))
			{
				XmlElement maskEntry;
				string entryType;
				bool restricted;
				if (!Select(property, mask, presetType, inheritedType, out maskEntry, out entryType, out restricted))
					continue;

				if (property.SerializationVisibility == DesignerSerializationVisibility.Content)
				{
					object child = property.GetValue(value);
					if (child == null || child is Control)
						continue;
					if (child is IList && !restricted)
						((IList)child).Clear();
					else
						ResetProperties(child, restricted ? maskEntry : null, presetType, entryType, depth + 1);
				}
				else if (!property.IsReadOnly && property.CanResetValue(value))
					property.ResetValue(value);
			}
		}

		#endregion

		#region Helpers

		// Whether the mask selects the property for the preset type. An entry's type is its own
		// PresetType or its parent's; an entry with child entries selects by its children's types
		// (restricted), so it is followed whatever its own type.
		private static bool Select(PropertyDescriptor property, XmlElement mask, PresetType presetType, string inheritedType,
			out XmlElement maskEntry, out string entryType, out bool restricted)
		{
			maskEntry = null;
			entryType = inheritedType;
			restricted = false;
			if (mask != null)
			{
				maskEntry = FindMaskEntry(mask, property.Name);
				if (maskEntry == null)
					return false;
				if (maskEntry.HasAttribute("PresetType"))
					entryType = maskEntry.GetAttribute("PresetType");
				restricted = HasMaskChildren(maskEntry);
			}
			return restricted || presetType == PresetType.All || entryType == null || ParsePresetType(entryType) == presetType;
		}

		// The properties the designer persists, in name order so the output is stable.
		private static PropertyDescriptorCollection SerializableProperties(object value)
		{
			PropertyDescriptorCollection all = TypeDescriptor.GetProperties(value);
			ArrayList result = new ArrayList();
			foreach (PropertyDescriptor property in all)
			{
				if (property.SerializationVisibility == DesignerSerializationVisibility.Hidden)
					continue;
				if (property.Attributes[typeof(DesignOnlyAttribute)] is DesignOnlyAttribute && ((DesignOnlyAttribute)property.Attributes[typeof(DesignOnlyAttribute)]).IsDesignOnly)
					continue;
				if (property.Name == "ID" && value is Control)
					continue;
				result.Add(property);
			}
			return new PropertyDescriptorCollection((PropertyDescriptor[])result.ToArray(typeof(PropertyDescriptor))).Sort();
		}

		private static XmlElement FindMaskEntry(XmlElement mask, string name)
		{
			foreach (XmlNode node in mask.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				if (element != null && element.Name == "Property" && element.GetAttribute("Name") == name)
					return element;
			}
			return null;
		}

		private static bool HasMaskChildren(XmlElement entry)
		{
			foreach (XmlNode node in entry.ChildNodes)
				if (node is XmlElement && node.Name == "Property")
					return true;
			return false;
		}

		private static void Save(XmlDocument doc, TextWriter writer)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.OmitXmlDeclaration = true;
			settings.CloseOutput = false;
			using (XmlWriter xml = XmlWriter.Create(writer, settings))
				doc.Save(xml);
			writer.Flush();
		}

		private static XmlDocument Load(TextReader reader)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(reader);
			return doc;
		}

		#endregion
	}
}
