using System;
using System.IO;

namespace SE.Classes.COM
{
	/// <summary>
	/// Class that encapuslates COM related functions.
	/// </summary>
	public class Common
	{
		/// <summary>
		/// Get the CLSID of the COM type registered under the specified ProgID.
		/// </summary>
		/// <param name="strProgid">The ProgID of the COM type.</param>
		/// <returns>The full CLSID string of the object.</returns>
		public static string GetClsidFromProgId(string strProgid)
		{
			ComProgIdAttribute attr = new ComProgIdAttribute(strProgid);

			if (null == attr || null == attr.Value || 0 == attr.Value.Length)
				throw new ArgumentException("The specified type must define a ComProgId attribute.", "type");

			Type comType = Type.GetTypeFromProgID(attr.Value, true);
			return comType.GUID.ToString("D");
		}
	}
	/// <summary>
	/// Class that public methods to manipulate COM components.
	/// </summary>
	public class RegSvr32
	{
		#region Public Methods
		/// <summary>
		/// This function registers the supplied lib or dll to the system.  
		/// First checks if the component is already registered or not.
		/// </summary>
		/// <param name="strFilePath">Full Location path of the 
		/// 	<see cref="File"/>With the filename</param>
		/// <param name="strTypeLibGUID">TypeLib GUID of the component</param>
		/// <returns>True on success.</returns>
		public static bool Register(string strFilePath, string strTypeLibGUID)
		{
			if (null == strTypeLibGUID || strTypeLibGUID.Length < 1)
			{
				return RegSvr32.Register(strFilePath);
			}  
			else
			{
				if (IsTypeLibGUIDExists(strTypeLibGUID))
					return true;
				else 
					return RegSvr32.Register(strFilePath);
			}
		}

		/// <summary>
		/// Registers the supplied lib or dll to the system.
		/// </summary>
		/// <param name="strFilePath">Full Location path of the File
		/// 	with the filename</param>
		/// <returns>True on success.</returns>
		public static bool Register(string strFilePath)
		{			
			return Process(strFilePath, true);
		}

		/// <summary>
		/// This function un-registers the supplied lib or dll to the system.
		/// </summary>
		/// <param name="strFilePath">Full Location path of the 
		/// 	<see cref="File"/>With the filename</param>
		/// <returns>True on success.</returns>
		public static bool Unregister(string strFilePath)
		{
			return Process(strFilePath, false);
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// This function registers or unregisters the supplied lib or dll to the system, based on the <paramref name="bRegister"/> parameter.
		/// </summary>
		/// <param name="strFilePath">Full Location path of the
		/// <see cref="File"/>With the filename</param>
		/// <param name="bRegister">True for registering, false for unregistering</param>
		/// <returns>True on success.</returns>
		private static bool Process(string strFilePath, bool bRegister)
		{
			IntPtr hLibrary = IntPtr.Zero;
			IntPtr procAddress = IntPtr.Zero;

			try
			{
				hLibrary = SE.Imports.Kernel32.LoadLibrary(strFilePath);
				if (IntPtr.Zero == hLibrary) return false;

				if (bRegister)
					procAddress = SE.Imports.Kernel32.GetProcAddress(hLibrary, "DllRegisterServer");
				else
					procAddress = SE.Imports.Kernel32.GetProcAddress(hLibrary, "DllUnregisterServer");
				if (IntPtr.Zero == procAddress) return false;

				return SE.Imports.User32.CallWindowProc(procAddress, IntPtr.Zero, 0, IntPtr.Zero, IntPtr.Zero) == IntPtr.Zero;
			}
			catch 
			{
			}
			finally
			{
				if (IntPtr.Zero != hLibrary)
					SE.Imports.Kernel32.FreeLibrary(hLibrary);
			}

			return false;
		}

		/// <summary>
		/// Checks whether the supplied TypeLib GUID is registered and one of
		/// its registered files exists.
		/// </summary>
		/// <param name="strGUID">TypeLib GUID, with or without braces</param>
		/// <returns>True if a registered file of the TypeLib exists.</returns>
		private static bool IsTypeLibGUIDExists(string strGUID)
		{
			try
			{
				if (false == strGUID.StartsWith("{")) strGUID = "{" + strGUID;
				if (false == strGUID.EndsWith("}")) strGUID = strGUID + "}";

				//
				// Check if the TYPELIB GUID directory exists
				//
				Microsoft.Win32.RegistryKey typeLibRoot =
					Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(
								@"TypeLib\" + strGUID, false);
				
				if (null == typeLibRoot) return false; // GUID doesn't exists

				//
				// Enum and OpenSubKey sub directories that contains version
				// numbers for the TYPELIB
				//
				string[] subKeysTypeLib = typeLibRoot.GetSubKeyNames();
				if (null == subKeysTypeLib || 1 > subKeysTypeLib.Length)
				{
					typeLibRoot.Close();
					return false;
				}

				#region Iterate through version subkeys
				for (int iCountTypeLib = 0; iCountTypeLib < subKeysTypeLib.Length; iCountTypeLib++)
				{
					//
					// Low level TYPELIB directory (ie our desired dir), it might
					// contain some more sub-directory
					//
					Microsoft.Win32.RegistryKey verKey =
						typeLibRoot.OpenSubKey(subKeysTypeLib[iCountTypeLib], false);
					if (null == verKey) continue;
			
					string[] subKeysVer = verKey.GetSubKeyNames();
					if (null == subKeysVer || 1 > subKeysVer.Length)
					{
						verKey.Close();
						continue;
					}

					//
					// Low level TYPELIB directory, cotaning .dll/.olb/.tlb
					// refrecnce value
					//
					for (int iCountVer = 0; iCountVer < subKeysVer.Length; iCountVer++)
					{
						Microsoft.Win32.RegistryKey libRef =
							verKey.OpenSubKey(subKeysVer[iCountVer], false);
						if (null == libRef) continue;

						try
						{
							//
							// Win32 contains the actual .dll/.olb/.tlb filename
							//
							Microsoft.Win32.RegistryKey win32 = 
								libRef.OpenSubKey("win32", false);
							if (null == win32)
							{
								libRef.Close();
								continue;
							}
					
							string[] valuesKeyWin32 = win32.GetValueNames();

							if (null == valuesKeyWin32 ||
								0 == valuesKeyWin32.Length)
							{
								win32.Close();
								libRef.Close();
								continue;
							}


							#region Check if the file exists
							for (int iCountValue = 0;
								iCountValue < valuesKeyWin32.Length; iCountValue++)
							{
								try
								{
									string strFileNameFromReg =
											(string)win32.GetValue(valuesKeyWin32[iCountValue]);

									if (null == strFileNameFromReg ||
										strFileNameFromReg.Length <= 0)
										continue;

									if (File.Exists(strFileNameFromReg))
									{
										win32.Close();
										libRef.Close();
										verKey.Close();
										typeLibRoot.Close();

										return true;
									}
								}
								catch
								{
								}
							}	// end for
							#endregion

							win32.Close();
						}
						catch
						{
						}

						libRef.Close();
					}

					verKey.Close();
				} // end for-close
				#endregion

				typeLibRoot.Close();
				return false;
			}
			catch
			{
			}

			return false;
		}
		#endregion
	}
}
