using System.IO;

namespace SE.Explorer.Classes
{
	/// <summary>
	/// Temporary folders of the program: one folder under the user's temp path, one sub-folder
	/// per viewer that unpacks or copies files.
	/// </summary>
	public class Common
	{
		public static string TemporaryPathApp
		{
			get { return Path.Combine(Path.GetTempPath(), "SE-Explorer"); }
		}

		public static string TemporaryPathMime
		{
			get { return Path.Combine(TemporaryPathApp, "Mime"); }
		}

		public static string TemporaryPathViewImages
		{
			get { return Path.Combine(TemporaryPathApp, "Images"); }
		}

		public static string TemporaryPathViewSTDU
		{
			get { return Path.Combine(TemporaryPathApp, "STDU"); }
		}
	}
}
