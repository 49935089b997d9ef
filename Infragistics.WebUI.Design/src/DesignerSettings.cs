using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Security.Permissions;
using System.Xml.Serialization;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// Provides an Isolated Storage container to store/retrieve settings from the Designer
	/// </summary>
    public class DesignerSettings
    {
        /// <summary>
        /// Indicates if the settings have been successfully loaded when the 
        /// Load overloads are called
        /// </summary>
        public bool IsLoaded
        {
            get{return isLoaded;}
        }
        private bool isLoaded = false;

        /// <summary>
        /// Determines if the default preset will be applied when the Designer is loaded
        /// </summary>
        public bool UseDefaultPreset
        {
            get{return useDefaultPreset;}
            set{useDefaultPreset = value;}
        }
        private bool useDefaultPreset = true;

        /// <summary>
        /// File extension appended to the type name when building
        /// the settings filename
        /// </summary>
        private const string expectedFileExtension = ".xml";

        private string defaultPreset = null;
        /// <summary>
        /// Determines which preset will be applied when the Designer is loaded
        /// and <see cref="UseDefaultPreset" /> is true
        /// </summary>
        public string DefaultPreset
        {
            get
            {
                if ( defaultPreset == null )
                    return string.Empty;

                return defaultPreset;
            }
            set
            {
                // Null is stored as empty, so the getter never returns null.
                defaultPreset = value == null ? string.Empty : value;
            }
        }

        /// <summary>
        /// Determines if the Appearance wizard is displayed when the control is dropped
        /// on the designer surface.
        /// </summary>
        public bool LaunchWizardOnDrop
        {
            get{return launchWizardOnDrop;}
            set{launchWizardOnDrop = value;}
        }
        private bool launchWizardOnDrop = true;

        /// <summary>
        /// Returns the associated filename that <see cref="Load()" /> and <see cref="Save()" /> use
        /// </summary>
        public string FileName
        {
            get{return fileName;}
        }
        private string fileName = null;

        /// <summary>
        /// Initializes a new DesignerSettings instance using the Type object as the base
        /// for generating a settings filename and loads the settings from it.  The methods
        /// <see cref="Load()" /> and <see cref="Save()" /> will use this filename
        /// as the primary isolated file.
        /// </summary>
        /// <param name="type">The type to use in helping to set the primary
        /// ifilename when the Load/Save methods are used.</param>
        /// <exception cref="System.NullReferenceException">Thrown when a null value is passed as the type parameter</exception>
        public DesignerSettings(Type type)
        {
            // The file name is the type's short name plus ".xml", so types with the same name in
            // different namespaces share one settings file.
            if (type != null)
            {
                fileName = type.Name + expectedFileExtension;
                Load(fileName);
            }
            else
            {
                // A null type throws here on purpose, before any load is attempted.
                throw new NullReferenceException("The parameter 'type' was null.  Please ensure that a valid Type object is inputted");
            }
        }

        /// <summary>
        /// Initializes a new instance of the DesignerSettings class without utilizing
        /// and explicit type for the backing filename.  The <see cref="Load(string)" /> 
        /// method will need to be used with the appropriate input.
        /// </summary>
        public DesignerSettings()
        {	
        }


        /// <summary>
        /// Loads the object using the filename previously set in the
        /// constructor to the overload <see cref="DesignerSettings(Type)" />. 
        /// upon calling this method, the file will be reopened and the 
        /// internal values will be updated.
        /// </summary>
        /// <exception cref="System.Security.SecurityException">If the assembly doesn't
        /// have the correct permission: <see cref="System.Security.Permissions.IsolatedStorageFilePermission" />
        /// with Unrestricted set to true</exception>
        public virtual void Load()
        {
            // With the parameterless constructor fileName is null and the open fails, so loading
            // silently leaves the defaults.
            Load(fileName);
        }

        /// <summary>
        /// Loads the object using the name contained in the
        /// passed in type.  If using the overload that does not utilize a passed in
        /// type, please see <see cref="Load(string)" />
        /// </summary>
        /// <param name="type">The type name will be used
        /// to build the Isolated Storeage filename.</param>
        public virtual void Load(Type type)
        {
            // A null type throws a NullReferenceException here, unlike the constructor's explicit
            // check.
            Load(type.Name + expectedFileExtension);
        }

        /// <summary>
        /// Loads the object from the file located in Isolated Storage identified
        /// by the input parameter string.
        /// </summary>
        /// <param name="filename">Primary designation for Isolated Storage Filename
        /// used in Load/Save operations</param>
        /// <exception cref="System.Security.SecurityException">If the assembly doesn't
        /// have the correct permission: <see cref="System.Security.Permissions.IsolatedStorageFilePermission" />
        /// with Unrestricted set to true</exception>
		public virtual void Load(string filename)
		{
            StreamReader reader = null;
            DesignerSettings tmp = null;
            IsolatedStorageFileStream fileStream = null;
			try
			{
                IsolatedStorageFilePermission per = new IsolatedStorageFilePermission(PermissionState.Unrestricted);

				// The assert lets the code reach isolated storage when callers up the stack lack
				// the permission. If it is denied, the SecurityException handler below is used.
				per.Assert();
				// The store is scoped per user and per assembly, so settings are not shared
				// between users or between assemblies.
				IsolatedStorageFile store = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);
                fileStream = new IsolatedStorageFileStream(filename, FileMode.Open, store);
				
				XmlSerializer serializer = new XmlSerializer(typeof(DesignerSettings));

				reader = new StreamReader(fileStream);
				// Deserializes into a temporary object and copies only the three settings, so
				// FileName and IsLoaded on this instance are kept.
				tmp = (DesignerSettings)serializer.Deserialize(reader);

                // Fields are copied only after a successful deserialize, so a failed load leaves
                // the current values untouched.
                this.launchWizardOnDrop = tmp.launchWizardOnDrop;
                this.defaultPreset = tmp.defaultPreset;
                this.useDefaultPreset = tmp.useDefaultPreset;
                this.isLoaded = true;
			}
            catch(System.Security.SecurityException)
            {
                // Assert Failed, Most likely due to partially trusted entry in web.config, do nothing. 
                this.isLoaded = false;
            }
			catch(Exception)
			{
                // Any failure, including a missing file, leaves the current values in place and
                // reports IsLoaded as false.
                this.isLoaded = false;
				//don't worry if it doesn't work..can't find it then use the defaults
			}
            finally
            {
                if (null != reader)
                {
                    // Closing the reader also closes the stream; the second close on the stream is
                    // harmless.
                    reader.Close();
                }
                if (null != fileStream)
                {
                    fileStream.Close();
                }
            }
        }

        /// <summary>
        /// Saves the object to an isolated storage container using the file name set in 
        /// <see cref="DesignerSettings(Type)" />.
        /// </summary>
        /// <exception cref="System.NullReferenceException" >Thrown if <see cref="DesignerSettings.FileName" /> is null or zero-length</exception>
        /// <exception cref="System.Security.SecurityException">Thrown if the assembly doesn't
        /// have the correct permission: <see cref="System.Security.Permissions.IsolatedStorageFilePermission" />
        /// with Unrestricted set to true</exception>
        public virtual void Save()
        {
            if (fileName == null || fileName.Length == 0)
            {
                throw new NullReferenceException("The FileName for the DesignerSettings object is not valid.  Please ensure that a valid filename is available");
            }
            Save(fileName);
        }

        /// <summary>
        /// Saves the object to an isolated storage container using explicit
        /// filename as the input parameter.
        /// </summary>
        /// <exception cref="System.NullReferenceException" >Thrown if <see cref="DesignerSettings.FileName" /> is null or zero-length</exception>
        /// <exception cref="System.Security.SecurityException">Thrown if the assembly doesn't
        /// have the correct permission: <see cref="System.Security.Permissions.IsolatedStorageFilePermission" />
        /// with Unrestricted set to true</exception>
        public virtual void Save(string filename)
        {
            // This checks the filename parameter, so an object made with the parameterless
            // constructor can save when it is given a name.
            if (filename == null || filename.Length == 0)
            {
                throw new NullReferenceException("The FileName for the DesignerSettings object is not valid.  Please ensure that a valid filename is available");
            }
            
            IsolatedStorageFileStream fileStream = null;
            try
            {
                IsolatedStorageFilePermission per = new IsolatedStorageFilePermission(PermissionState.Unrestricted);

                per.Assert();
                IsolatedStorageFile store = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);
                // FileMode.Create overwrites an existing file completely.
                fileStream = new IsolatedStorageFileStream(filename, FileMode.Create, store);
				
                XmlSerializer serializer = new XmlSerializer(typeof(DesignerSettings));

                // The public read/write properties are written out; since IsLoaded and FileName
                // have no setters they are skipped.
                serializer.Serialize(fileStream, this);
                // Save failures are swallowed. IsLoaded then simply stays at its previous value,
                // and this is the only sign of failure.
                this.isLoaded = true;
            }
            catch(System.Security.SecurityException)
            {
            }
            catch(Exception)
            {
            }
            finally
            {
                if (null != fileStream)
                {
                    fileStream.Close();
                }
            }
		}
	}
}
