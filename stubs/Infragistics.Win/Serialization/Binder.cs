// Stand-in for the suite's serialization binder (namespace Infragistics.Win.Serialization).
using System;

namespace Infragistics.Win.Serialization
{
	/// <summary>Binds a saved type name to the type of that name in the named assembly; null (the formatter's own lookup) when there is none.</summary>
	public class Binder : System.Runtime.Serialization.SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			return Type.GetType(assemblyName == null ? typeName : typeName + ", " + assemblyName, false);
		}
	}
}
