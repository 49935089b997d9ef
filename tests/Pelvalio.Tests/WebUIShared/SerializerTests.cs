/*
 * Saves a sample WebControl through Serializer to a preset file, a stream or an XML string, and
 * loads the result into a second control. A preset is limited by the control's FilterDocument mask
 * and by its preset type: a Look preset carries and resets only the mask's Look properties. A
 * snapshot from SaveAsXml restores every property and replaces the list contents.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using Infragistics.WebUI;
using Infragistics.WebUI.Util.Serialization;
using Xunit;

namespace Pelvalio.Tests.WebUIShared
{
	/// <summary>Presets and whole-control snapshots through the Serializer, as the controls' SavePreset/LoadPreset call it.</summary>
	public class SerializerTests
	{
		public class Entry
		{
			[DefaultValue("")]
			public string Text { get; set; } = "";
			[DefaultValue(0)]
			public int Size { get; set; }
		}

		private sealed class PresetControl : WebControl, ISupportPresetSerialization
		{
			private readonly ArrayList entries = new ArrayList();

			/// <summary>
			/// Content visibility makes the serializer write the list's items rather than the list
			/// itself, which lets the snapshot restore Entries.
			/// </summary>
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			public ArrayList Entries { get { return this.entries; } }

			/// <summary>
			/// Built anew on each read. Each Property names a control property and the preset type
			/// it belongs to; AccessKey is not in the mask, so no preset touches it.
			/// </summary>
			public XmlDocument FilterDocument
			{
				get
				{
					XmlDocument mask = new XmlDocument();
					mask.LoadXml("<PresetMask><Property Name='BackColor' PresetType='Look'/><Property Name='Font' PresetType='Look'/>"
						+ "<Property Name='ToolTip' PresetType='Behavior'/></PresetMask>");
					return mask;
				}
			}
		}

		private static PresetControl Sample()
		{
			PresetControl control = new PresetControl();
			control.BackColor = Color.Red;
			control.Font.Bold = true;
			control.ToolTip = "tip";
			control.AccessKey = "k";
			control.Entries.Add(new Entry { Text = "a", Size = 3 });
			return control;
		}

		[Fact]
		public void A_look_preset_holds_only_the_look_properties_of_the_mask()
		{
			StringWriter saved = new StringWriter();
			Serializer.SavePreset(Sample(), saved, "Red", "A red look", PresetType.Look);

			// PresetInfo reads from a file, so the preset goes through a temp file, which is
			// deleted in finally.
			string path = Path.GetTempFileName();
			try
			{
				File.WriteAllText(path, saved.ToString());
				PresetInfo info = new PresetInfo(new FileInfo(path));
				Assert.Equal("Red", info.Name);
				Assert.Equal("A red look", info.Description);
				Assert.Equal(PresetType.Look, info.PresetType);
				Assert.Equal(string.Empty, info.CssLink);

				PresetControl target = new PresetControl();
				target.ToolTip = "kept";
				target.Font.Italic = true;
				// With the reset flag true, Look properties missing from the preset are cleared
				// before loading. Italic was not saved, so it goes, while the Behavior ToolTip is
				// left alone.
				Serializer.LoadPreset(target, path, true);
				Assert.Equal(Color.Red, target.BackColor);
				Assert.True(target.Font.Bold);
				Assert.False(target.Font.Italic);    // reset: a look property
				Assert.Equal("kept", target.ToolTip); // a behavior property stays
				Assert.Equal(string.Empty, target.AccessKey);
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void A_both_preset_reads_back_as_both()
		{
			MemoryStream stream = new MemoryStream();
			// -1 is cast to PresetType. The output records it as All, and loading brings back both
			// the Behavior ToolTip and the Look BackColor.
			Serializer.SavePreset(Sample(), stream, "All", "", (PresetType)(-1));
			// Rewound so that the load reads the preset from its first byte.
			stream.Position = 0;
			PresetControl target = new PresetControl();
			Serializer.LoadPreset(target, stream, false);
			Assert.Equal("tip", target.ToolTip);
			Assert.Equal(Color.Red, target.BackColor);
			Assert.Contains("PresetType=\"All\"", System.Text.Encoding.UTF8.GetString(stream.ToArray()));
			Assert.Equal(PresetType.Both, PresetType.All);
		}

		[Fact]
		public void A_snapshot_restores_the_whole_control_with_its_lists()
		{
			StringWriter xml = new StringWriter();
			Serializer.SaveAsXml(Sample(), xml);

			PresetControl target = new PresetControl();
			target.Entries.Add(new Entry { Text = "old" });
			target.Height = Unit.Pixel(9);
			// The true flag clears the target first: the old entry is dropped and the height set
			// before loading goes back to empty.
			Serializer.LoadFromXml(target, xml.ToString(), true);
			Assert.Equal("k", target.AccessKey);
			Assert.Equal(Color.Red, target.BackColor);
			Assert.True(target.Height.IsEmpty);
			Entry entry = Assert.IsType<Entry>(Assert.Single(target.Entries));
			Assert.Equal("a", entry.Text);
			Assert.Equal(3, entry.Size);
		}
	}
}
