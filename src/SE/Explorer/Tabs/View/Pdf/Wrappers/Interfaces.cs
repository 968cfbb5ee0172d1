/*
 * The members of the STDU viewer components that the wrappers call. The components are Windows
 * COM objects; COMWrapper binds these interfaces to them late, by name, so no type library is
 * needed at build time.
 */
namespace SE.Explorer.Tabs.View.Pdf.Wrappers
{
	/// The document reader (FilePDF, FileDjVu).
	public interface ISTDUFile
	{
		void OpenFile( string strFilePath );
		void CloseFile( );
		int PageCount { get; }
		int get_PageWidth( int nIndex );
		int get_PageHeight( int nIndex );
	}

	/// The full viewer control.
	public interface ISTDView
	{
		object FileReader { get; set; }
		double Zoom { get; set; }
		void LoadStateFromXML( string strXML );
	}

	/// The simple viewer control.
	public interface ISTDViewSimple
	{
		object FileReader { get; set; }
		int PagesCount { get; }
		int CurrentPage { get; set; }
		bool ShowMargin { get; set; }
	}
}
