/*
 * Loads an assembly from a file path, first as a managed assembly and, if that fails, by reading
 * the file as a COM type library and converting it into an assembly. LoadAssembly tries
 * LoadAssemblyNative first and LoadAssemblyCOM second. Each of these catches every exception and
 * returns null, so a null result means neither route worked. The conversion names the namespace
 * after the file name and ignores importer events.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Reflection;
using System.Xml.Serialization;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace SE.Classes.COM
{
	public class AssemblyLoader
	{
		public System.Reflection.Assembly LoadAssembly( string sFilePath )
		{
			try
			{
                System.Reflection.Assembly oAssembly = LoadAssemblyNative(sFilePath);
                // A successful managed load wins; the type library route runs only when LoadFrom
                // threw and gave null.
                if (null != oAssembly) { return oAssembly; }

                oAssembly = LoadAssemblyCOM( sFilePath );
                return oAssembly;
			}
			catch{} 
			return null;
		}


		[DllImport("OleAut32.dll", CharSet = CharSet.Unicode, PreserveSig = false)]
		static extern void LoadTypeLibEx(string strTypeLibName, RegKind regKind,

		 [MarshalAs(UnmanagedType.Interface)] out Object typeLib);


		private System.Reflection.Assembly LoadAssemblyCOM( string sFilePath )
		{
			try
			{
				
				object typeLib = null;
				// RegKind_None loads the library without registering it. Because PreserveSig is
				// false, a failing HRESULT becomes an exception, which the catch below turns into
				// null.
				LoadTypeLibEx(sFilePath, RegKind.RegKind_None, out typeLib );
                if (null == typeLib) { return null; }
				
				TypeLibConverter typeLibConverter = new TypeLibConverter();
                ConversionEventHandler eventHandler = new ConversionEventHandler();

                // For example, "C:\libs\Foo.tlb" gives namespace "Foo" and target file name
                // "Foo.dll".
                string sNameSpace = System.IO.Path.GetFileNameWithoutExtension(sFilePath);

                string sDestFilePath = sNameSpace + ".dll";

                return typeLibConverter.ConvertTypeLibToAssembly(typeLib, sDestFilePath,
                    TypeLibImporterFlags.None,
                    eventHandler, null,
                    null, sNameSpace, null);
			}
			catch{}
			return null;
		}
        private enum RegKind
        {
            RegKind_Default = 0,
            RegKind_Register = 1,
            RegKind_None = 2
        }

        private class ConversionEventHandler : ITypeLibImporterNotifySink
        {
            public void ReportEvent(ImporterEventKind eventKind, int eventCode,
                        string eventMsg)
            {
                // Ignore all type conversion warnings
            }

            /// <summary>
            /// Returning null supplies no assembly for type libraries that this one references.
            /// </summary>
            public Assembly ResolveRef(object typeLib)
            {
                // Ignore all referenced assemblies
                return null;
            }
        }


        private System.Reflection.Assembly LoadAssemblyNative( string sFilePath )
        {
            try
            {
                return System.Reflection.Assembly.LoadFrom(sFilePath );                
            }
            catch{}
            return null;
        }



    }
}
