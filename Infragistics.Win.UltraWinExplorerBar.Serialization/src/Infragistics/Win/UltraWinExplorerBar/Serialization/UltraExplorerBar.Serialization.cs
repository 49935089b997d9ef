using System;
using Infragistics.Win.Serialization;

namespace Infragistics.Win.UltraWinExplorerBar.Serialization
{
    /// <summary>
    /// A class used to bind from the type names used in serialized strongs names to an actual type.
    /// </summary>
    public class Binder : Infragistics.Win.Serialization.Binder
    {
        /// <summary>
        /// Returns the <see cref="Type"/> to use when deserializating This implementation specifically handles the conversion from the information added in <see cref="System.Runtime.Serialization.ISerializable.GetObjectData"/> to the actual type that the data needs to be deserialized into.
        /// </summary>
        /// <param name="assemblyName">The assembly name of the instance that is being deserialized.</param>
        /// <param name="typeName">The type name of the object that is being deserialized.</param>
        /// <returns></returns>
        public override Type BindToType(
            string assemblyName, 
            string typeName)
        {
            // Only names beginning with the old explorer-bar assembly prefix are remapped; null or
            // any other assembly goes straight to the general resolver.
            if ( assemblyName == null || 
                assemblyName.StartsWith( "Infragistics.Win.UltraWinExplorerBar" ) != true )
                return base.BindToType (assemblyName, typeName);
			
            Type type = null;
			
            try
            {
                assemblyName = typeof( UltraExplorerBar ).Assembly.FullName;
            }
            catch ( System.Security.SecurityException )
            {
                // If reading the loaded assembly's identity is denied, fall back to the fixed name
                // in AssemblyRef, so binding can still target the control assembly.
                assemblyName = AssemblyRef.BinderAssemblyName;
            }

            // Builds an assembly-qualified name, e.g. "X.Group,
            // Pelvalio.Win.UltraWinExplorerBar.v5.3", and yields null instead of throwing when not
            // found.
            type = Type.GetType( string.Format( "{0}, {1}", typeName, assemblyName ) );
			
            // The base resolver receives the replaced assembly name, not the one recorded in the
            // data.
            if ( type == null )
                return base.BindToType (assemblyName, typeName);
            
            return type;
        }
    }
}
