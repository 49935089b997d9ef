using System;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// The arguments the client-side handler of an event receives, as the event editor writes them.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class ClientSideEventArgumentsAttribute : Attribute
	{
		private readonly string arguments;

		/// <summary>Names the handler's arguments, e.g. "oGrid, oEvent".</summary>
		public ClientSideEventArgumentsAttribute(string arguments)
		{
			this.arguments = arguments;
		}

		/// <summary>The handler's arguments.</summary>
		public string Arguments { get { return this.arguments; } }
	}

	/// <summary>
	/// Whether the designer switches to the design view after the event's handler is written.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class SwitchToDesignViewAttribute : Attribute
	{
		private readonly bool switchToDesignView;

		/// <summary>Sets whether the designer switches to the design view.</summary>
		public SwitchToDesignViewAttribute(bool switchToDesignView)
		{
			this.switchToDesignView = switchToDesignView;
		}

		/// <summary>True when the designer switches to the design view.</summary>
		public bool SwitchToDesignView { get { return this.switchToDesignView; } }
	}

	/// <summary>
	/// The XML namespace of the schema that gives the control's markup IntelliSense.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class IntellisenseTargetNamespaceAttribute : Attribute
	{
		private readonly string targetNamespace;

		/// <summary>Names the schema's namespace.</summary>
		public IntellisenseTargetNamespaceAttribute(string targetNamespace)
		{
			this.targetNamespace = targetNamespace;
		}

		/// <summary>The schema's namespace.</summary>
		public string TargetNamespace { get { return this.targetNamespace; } }
	}

	/// <summary>
	/// The kinds of file a <see cref="FilePathUIEditor"/> offers.
	/// </summary>
	public enum FileTypes
	{
		/// <summary>Image files.</summary>
		Images,
		/// <summary>Script files.</summary>
		Script,
	}

	/// <summary>
	/// The kind of file the <see cref="FilePathUIEditor"/> of a property offers.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class FileEditorTypeAttribute : Attribute
	{
		private readonly FileTypes fileType;

		/// <summary>Names the kind of file.</summary>
		public FileEditorTypeAttribute(FileTypes fileType)
		{
			this.fileType = fileType;
		}

		/// <summary>The kind of file.</summary>
		public FileTypes FileType { get { return this.fileType; } }
	}

	/// <summary>
	/// A control that writes its own design-time HTML.
	/// </summary>
	public interface IProvideDesignTimeHtml
	{
		/// <summary>The HTML the design surface shows.</summary>
		string GetDesignTimeHtml();
	}

	/// <summary>
	/// A control whose client-side events the event editor lists.
	/// </summary>
	public interface IGetClientSideEvents
	{
		/// <summary>The name of the control's client-side object.</summary>
		string GetClientSideControlName();
		/// <summary>The object that holds the control's client-side event handlers.</summary>
		object GetClientSideEvents();
	}
}
