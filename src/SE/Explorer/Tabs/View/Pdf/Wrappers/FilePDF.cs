namespace SE.Explorer.Tabs.View.Pdf.Wrappers
{
	/// <summary>
	/// Summary description for FilePDF.
	/// </summary>
	public class FilePDF : FileBase
	{
		public FilePDF() : base("5479AE9E-D618-4D2E-8496-C31B68603CB4")
		{
		}
	}
}
