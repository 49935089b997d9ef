// Stand-in for the command-line argument parser that the upgrade tools call (namespace Utilities).
// Switches are "/name:value" or "-name:value", by short or long name (either case), split at the
// first ':' only; a bool switch takes "", "+", "-", ":+" or ":-". Fields of the destination object
// carry a CommandLineArgumentAttribute that says how often the switch may stand.
using System;
using System.Collections;
using System.Reflection;
using System.Text;

namespace Utilities
{
	public enum CommandLineArgumentType
	{
		Required,
		AtMostOnce,
		MultipleUnique
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class CommandLineArgumentAttribute : Attribute
	{
		public CommandLineArgumentAttribute(CommandLineArgumentType type)
		{
			Type = type;
		}

		public CommandLineArgumentType Type { get; }
		public string ShortName { get; set; }
		public string LongName { get; set; }
	}

	public static class Utility
	{
		/// <summary>Fills the destination's fields from the switches; false, with the errors on the console, when they are wrong.</summary>
		public static bool ParseCommandLineArguments(string[] args, object destination)
		{
			FieldInfo[] fields = destination.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
			Hashtable seen = new Hashtable();
			bool ok = true;
			foreach (string arg in args)
			{
				int colon = arg.IndexOf(':');
				string name = colon < 0 ? arg : arg.Substring(0, colon);
				string value = colon < 0 ? null : arg.Substring(colon + 1);
				if (name.Length < 2 || (name[0] != '/' && name[0] != '-'))
				{
					ok = Error("Unrecognized command line argument '{0}'", arg);
					continue;
				}
				name = name.Substring(1);
				if (value == null && (name.EndsWith("+") || name.EndsWith("-")))
				{
					value = name.Substring(name.Length - 1);
					name = name.Substring(0, name.Length - 1);
				}
				FieldInfo field = Find(fields, name);
				if (field == null)
				{
					ok = Error("Unrecognized command line argument '{0}'", arg);
					continue;
				}
				CommandLineArgumentAttribute attribute = Attribute(field);
				if (field.FieldType == typeof(string[]))
				{
					ArrayList values = (ArrayList)seen[field] ?? new ArrayList();
					if (value == null || values.Contains(value))
						ok = Error("Duplicate or missing value in '{0}'", arg);
					else
						values.Add(value);
					seen[field] = values;
					continue;
				}
				if (seen.Contains(field))
				{
					ok = Error("Duplicate '{0}' argument", name);
					continue;
				}
				seen[field] = value;
				if (field.FieldType == typeof(bool))
				{
					if (value == null || value == "" || value == "+")
						field.SetValue(destination, true);
					else if (value == "-")
						field.SetValue(destination, false);
					else
						ok = Error("Invalid value '{0}' for the switch '{1}'", value, name);
				}
				else if (value == null)
					ok = Error("Missing value for the switch '{0}'", name);
				else
					field.SetValue(destination, value);
			}
			foreach (FieldInfo field in fields)
			{
				CommandLineArgumentAttribute attribute = Attribute(field);
				if (attribute == null)
					continue;
				if (field.FieldType == typeof(string[]))
					field.SetValue(destination, ((ArrayList)seen[field] ?? new ArrayList()).ToArray(typeof(string)));
				else if (attribute.Type == CommandLineArgumentType.Required && !seen.Contains(field))
					ok = Error("Missing required argument '/{0}'", NameOf(field, attribute));
			}
			return ok;
		}

		/// <summary>One line a switch of the type: its long and short name and what it takes.</summary>
		public static string CommandLineArgumentsUsage(Type argumentType)
		{
			StringBuilder usage = new StringBuilder();
			foreach (FieldInfo field in argumentType.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				CommandLineArgumentAttribute attribute = Attribute(field);
				if (attribute == null)
					continue;
				string form = field.FieldType == typeof(bool) ? "[+|-]" : ":<" + (field.FieldType == typeof(string[]) ? "value" : "string") + ">";
				usage.AppendFormat("/{0}{1}", NameOf(field, attribute), form);
				if (attribute.ShortName != null)
					usage.AppendFormat("  short form /{0}", attribute.ShortName);
				usage.AppendFormat("  ({0})", attribute.Type);
				usage.AppendLine();
			}
			return usage.ToString();
		}

		private static FieldInfo Find(FieldInfo[] fields, string name)
		{
			foreach (FieldInfo field in fields)
			{
				CommandLineArgumentAttribute attribute = Attribute(field);
				if (attribute != null && (string.Equals(name, NameOf(field, attribute), StringComparison.OrdinalIgnoreCase) ||
					string.Equals(name, attribute.ShortName, StringComparison.OrdinalIgnoreCase)))
					return field;
			}
			return null;
		}

		private static CommandLineArgumentAttribute Attribute(FieldInfo field)
		{
			return (CommandLineArgumentAttribute)System.Attribute.GetCustomAttribute(field, typeof(CommandLineArgumentAttribute));
		}

		private static string NameOf(FieldInfo field, CommandLineArgumentAttribute attribute)
		{
			return attribute.LongName ?? field.Name;
		}

		private static bool Error(string format, params object[] args)
		{
			Console.WriteLine("error: " + format, args);
			return false;
		}
	}
}
