using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using Infragistics.WebUI.Util.Serialization;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// Base of the suite's smart-tag action lists: a Quick Design item and, where the control takes
	/// presets, a Load Preset item listing the presets of the control's type. Subclasses add their
	/// items to the collection this returns and may name items to drop in FilterActionItemNames.
	/// </summary>
	public class DesignerActionListBase : DesignerActionList
	{
		public DesignerActionListBase(IComponent component) : base(component)
		{
		}

		/// <summary>Opens the control's Quick Design dialog.</summary>
		public virtual void QuickDesign()
		{
		}

		/// <summary>Whether the Load Preset item is shown.</summary>
		protected virtual bool EnableLoadPresets
		{
			get { return this.Component is ISupportPresetSerialization; }
		}

		/// <summary>Member names of the items to leave out.</summary>
		protected virtual string[] FilterActionItemNames
		{
			get { return new string[0]; }
		}

		/// <summary>
		/// The name of a preset of the control's type; setting it applies that preset file to the
		/// control (the other settings stay).
		/// </summary>
		[TypeConverter(typeof(PresetNameConverter))]
		public string LoadPreset
		{
			get { return string.Empty; }
			set
			{
				PresetInfo preset = FindPreset(this.Component, value);
				if (preset == null)
					return;
				IComponentChangeService changeService = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
				if (changeService != null)
					changeService.OnComponentChanging(this.Component, null);
				Serializer.LoadPreset((ISupportPresetSerialization)this.Component, preset.FileInfo.FullName, false);
				this.OnComponentChanged();
			}
		}

		public override DesignerActionItemCollection GetSortedActionItems()
		{
			DesignerActionItemCollection items = new DesignerActionItemCollection();
			items.Add(new DesignerActionMethodItem(this, "QuickDesign", SR.GetString("DesignerBaseDesignerActionList_ALM_QuickDesign"),
				SR.GetString("DesignerBaseDesignerActionList_ALH_Properties"), SR.GetString("DesignerBaseDesignerActionList_ALD_QuickDesign"), true));
			if (this.EnableLoadPresets)
				items.Add(new DesignerActionPropertyItem("LoadPreset", SR.GetString("DesignerBaseDesignerActionList_ALI_LoadPreset"),
					SR.GetString("DesignerBaseDesignerActionList_ALH_Properties"), SR.GetString("DesignerBaseDesignerActionList_ALD_LoadPreset")));
			string[] filter = this.FilterActionItemNames;
			for (int i = items.Count - 1; i >= 0; i--)
			{
				string name = items[i] is DesignerActionMethodItem ? ((DesignerActionMethodItem)items[i]).MemberName
					: items[i] is DesignerActionPropertyItem ? ((DesignerActionPropertyItem)items[i]).MemberName : null;
				if (name != null && filter != null && Array.IndexOf(filter, name) >= 0)
					items.RemoveAt(i);
			}
			return items;
		}

		/// <summary>Tells the designer the component changed, so the page is persisted and redrawn.</summary>
		protected void OnComponentChanged()
		{
			IComponentChangeService changeService = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if (changeService != null)
				changeService.OnComponentChanged(this.Component, null, null, null);
		}

		/// <summary>The presets in the Web presets folder of the component's type.</summary>
		internal static ArrayList GetPresets(object component)
		{
			if (!(component is System.Web.UI.Control))
				return new ArrayList();
			PresetsManager manager = new PresetsManager();
			DirectoryInfo folder = manager.GetPresetsFolderForType(component.GetType().Name, PresetsPlatform.Web, false);
			return manager.GetPresetsFiles((System.Web.UI.Control)component, folder.FullName);
		}

		private static PresetInfo FindPreset(object component, string name)
		{
			foreach (PresetInfo preset in GetPresets(component))
				if (preset.Name == name)
					return preset;
			return null;
		}

		/// <summary>Lists the preset names of the edited component's type.</summary>
		private class PresetNameConverter : StringConverter
		{
			public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
			{
				return true;
			}

			public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
			{
				ArrayList names = new ArrayList();
				DesignerActionList list = context == null ? null : context.Instance as DesignerActionList;
				if (list != null)
					foreach (PresetInfo preset in GetPresets(list.Component))
						names.Add(preset.Name);
				return new StandardValuesCollection(names);
			}
		}
	}
}
