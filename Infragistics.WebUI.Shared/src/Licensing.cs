using System;
using System.ComponentModel;
using System.Globalization;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// The kind of licence a product entry stands for.
	/// </summary>
	public enum ProductType
	{
		/// <summary>A runtime licence of the suite.</summary>
		RuntimeLicense,
		/// <summary>An ASP.NET product licence.</summary>
		AspNet,
	}

	/// <summary>
	/// Describes one product whose installed key licenses a component.
	/// </summary>
	public abstract class UltraProductInfoBase
	{
		private readonly string title;
		private readonly string registryPath;
		private readonly string productCode;
		private readonly Guid productGuid;
		private readonly bool isSuite;
		private readonly ProductType productType;
		private readonly byte majorVersion;
		private readonly byte minorVersion;

		/// <summary>
		/// Creates the description of a product.
		/// </summary>
		protected UltraProductInfoBase(string title, string registryPath, string productCode, Guid productGuid,
			bool isSuite, ProductType productType, byte majorVersion, byte minorVersion)
		{
			this.title = title;
			this.registryPath = registryPath;
			this.productCode = productCode;
			this.productGuid = productGuid;
			this.isSuite = isSuite;
			this.productType = productType;
			this.majorVersion = majorVersion;
			this.minorVersion = minorVersion;
		}

		/// <summary>The product's title.</summary>
		public string Title { get { return this.title; } }
		/// <summary>The path under HKEY_LOCAL_MACHINE\SOFTWARE where the product's key is installed.</summary>
		public string RegistryPath { get { return this.registryPath; } }
		/// <summary>The code every key of this product starts with.</summary>
		public string ProductCode { get { return this.productCode; } }
		/// <summary>The product's id.</summary>
		public Guid ProductGuid { get { return this.productGuid; } }
		/// <summary>True when the product is a suite of components.</summary>
		public bool IsSuite { get { return this.isSuite; } }
		/// <summary>The kind of licence.</summary>
		public ProductType ProductType { get { return this.productType; } }
		/// <summary>Major version the key must be installed for.</summary>
		public byte MajorVersion { get { return this.majorVersion; } }
		/// <summary>Minor version the key must be installed for.</summary>
		public byte MinorVersion { get { return this.minorVersion; } }
	}

	/// <summary>
	/// A product entry of an <see cref="UltraLicenseAttributeBase"/>.
	/// </summary>
	public class UltraProductInfo : UltraProductInfoBase
	{
		/// <summary>
		/// Creates the description of a product.
		/// </summary>
		public UltraProductInfo(string title, string registryPath, string productCode, Guid productGuid,
			bool isSuite, ProductType productType, byte majorVersion, byte minorVersion)
			: base(title, registryPath, productCode, productGuid, isSuite, productType, majorVersion, minorVersion)
		{
		}
	}

	/// <summary>
	/// Names a licensed component and the products whose keys license it. Each assembly derives its
	/// own internal UltraLicenseAttribute from it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public abstract class UltraLicenseAttributeBase : Attribute
	{
		private readonly string componentName;

		/// <summary>The id of NetAdvantage Enterprise.</summary>
		protected static readonly Guid EntGuid = new Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}");
		/// <summary>The id of NetAdvantage for .NET.</summary>
		protected static readonly Guid IndGuid = new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}");
		/// <summary>The id of NetAdvantage for .NET Full.</summary>
		protected static readonly Guid StdGuid = new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}");
		/// <summary>The id of NetAdvantage for ASP.NET.</summary>
		protected static readonly Guid StdPlusGuid = new Guid("{97A06D93-5B3B-47F6-9574-8E468CD26A79}");

		/// <summary>
		/// Creates the attribute for the named component.
		/// </summary>
		protected UltraLicenseAttributeBase(string componentName)
		{
			this.componentName = componentName;
		}

		/// <summary>The component's name.</summary>
		public string ComponentName { get { return this.componentName; } }

		/// <summary>The products whose installed key licenses the component.</summary>
		public abstract UltraProductInfoBase[] LicensedWithProducts { get; }
	}

	/// <summary>
	/// A licence granted for a component from an installed product key.
	/// </summary>
	public class UltraLicense : License
	{
		private string key;
		private readonly UltraProductInfoBase product;
		private readonly string componentName;

		/// <summary>
		/// Creates the licence of a component from the product whose key was found.
		/// </summary>
		internal UltraLicense(string componentName, UltraProductInfoBase product, string key)
		{
			this.componentName = componentName;
			this.product = product;
			this.key = key;
		}

		/// <summary>The installed product key.</summary>
		public override string LicenseKey { get { return this.key; } }

		/// <summary>The product that licenses the component.</summary>
		public UltraProductInfoBase ProductInfo { get { return this.product; } }

		/// <summary>The licensed component's name.</summary>
		public string ComponentName { get { return this.componentName; } }

		/// <summary>Releases the licence.</summary>
		public override void Dispose()
		{
			this.key = null;
		}
	}

	/// <summary>
	/// The licence provider of the licensed components. How a genuine product key is validated is not
	/// part of this suite, so it grants no licence, whatever the registry holds.
	/// </summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Returns null, or throws <see cref="LicenseException"/> when <paramref name="allowExceptions"/> is set.
		/// </summary>
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			if (!allowExceptions)
				return null;
			object[] attributes = type.GetCustomAttributes(typeof(UltraLicenseAttributeBase), true);
			throw new LicenseException(type, instance, string.Format(CultureInfo.CurrentCulture,
				"No product key licenses {0} here.", attributes.Length > 0 ? ((UltraLicenseAttributeBase)attributes[0]).ComponentName : type.Name));
		}
	}

	/// <summary>
	/// A component that holds the licence granted to it.
	/// </summary>
	public interface IUltraLicensedComponent
	{
		/// <summary>The component's licence; null when none was granted.</summary>
		UltraLicense License { get; }
	}
}
