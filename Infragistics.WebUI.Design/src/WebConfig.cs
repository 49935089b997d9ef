using System;
using System.IO;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// Summary description for WebConfig.
	/// </summary>
	public class WebConfig
	{
		private string filename;
		private string uri;
		private string appDir;

		/// <summary>
		/// appDir is the folder found by getConfigFilePath. It falls back to the current working
		/// directory when the component has no site or the search returns an empty string.
		/// </summary>
		public WebConfig( IServiceProvider designer, IComponent webComponent, string filename  )
		{
			ISite site = webComponent.Site;
			string path = string.Empty;

			if ( null != site )
				path = getConfigFilePath( site, filename );

			// This is read after getConfigFilePath, which may have called SetCurrentDirectory. It
			// therefore holds the last folder that search visited, not the folder the IDE started
			// in.
			string currentDir = Directory.GetCurrentDirectory();

			if ( path == null || path.Length == 0 )
				path = currentDir;

			this.appDir = path;

			this.filename = filename;

			// No separator is inserted here, so the uri is a valid path only when appDir already
			// ends in one.
			this.uri = this.appDir + filename;
		}
		
		public void EnsureSharedInWebConfig()
		{
			if ( Load() )
				Verify( "Pelvalio.WebUI.Shared.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "Pelvalio.WebUI.Shared." );
		}

		public bool Load()
		{
			return false;
		}

		#region Unused code

		/// <param name="targetAssembly">Full description of the assembly Pelvalio.WebUI.WebDataGrid.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb</param>
		/// <param name="targetAssemblyPartial">Simple name of the assembly Pelvalio.WebUI.WebDataGrid.</param>
		public void Verify( string targetAssembly, string targetAssemblyPartial )
		{
		}

		public void Save()
		{
		}

		#endregion //Unused code

		/// <summary>
		/// Gets the first parent directory containing the web.config file
		/// </summary>
		/// <param name="provider">The service provider used to get the shell for the target project</param>
		/// <param name="webConfigName">The web.config filename</param>
		/// <returns>The path of the first parent directory containing a file named web.config</returns>
		private string getConfigFilePath( IServiceProvider provider, string webConfigName)
		{
			string path = null;
			// An unregistered CLSID gives a null type, and the method then returns an empty
			// string.
			Guid guid = new Guid( "04a72314-32e9-48e2-9b87-a63603454f3e" );

			Type type = Type.GetTypeFromCLSID(guid, false);

			if ( null != type )
			{
				object dte  = provider.GetService(type);

				if ( null != dte )
				{
					// Members are late-bound by name through reflection, so only the property
					// names must match the service object.
					object obj = type.InvokeMember("ActiveDocument", System.Reflection.BindingFlags.GetProperty | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, dte,new object[]{});
					
					if ( null != obj)
					{
						object result = obj.GetType().InvokeMember("Path", System.Reflection.BindingFlags.GetProperty | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, obj, new object[]{});

						if ( result != null )
						{
							path = result as string;

							if ( path == null || path.Length == 0 )
								return string.Empty;

							// This first check joins the path and file name without a separator.
							// It finds the file only if the path already ends in one. The loop
							// below adds the separator itself.
							if ( File.Exists( path + webConfigName ) )
								return path;

							// This changes the process-wide working directory as it walks. The
							// constructor reads that directory afterwards.
							Directory.SetCurrentDirectory( path );

							// Move up the parent directories until a web.config is found
							while ( path.Length > 0 )
							{
								try
								{
									if ( File.Exists( path + Path.DirectorySeparatorChar + webConfigName ) )
										return path;
									else
									{
										// At a root directory GetParent returns null, so the
										// dereference throws and the catch returns an empty
										// string. When no file is found, this is what ends the
										// walk.
										DirectoryInfo info = Directory.GetParent( path );

										path = info.FullName;
										Directory.SetCurrentDirectory( path );
									}
								}
								catch ( Exception )
								{
									// Any IO, access or null failure during the walk ends the
									// search with an empty string.
									return string.Empty;
								}
							}
						}
					}
				}
			}
			return string.Empty;
		}
	}
}
