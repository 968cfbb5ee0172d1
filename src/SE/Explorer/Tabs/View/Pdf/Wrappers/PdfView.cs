/*
 * Creates and wraps COM objects for reading and viewing PDF files, each made from a class
 * identifier string. FileBase activates a file object directly, then opens and closes files and
 * reports page count and page sizes. STDView and STDViewSimple are AxHost controls that bind their
 * interface only once the hosted control exists. Every member first checks that the interface was
 * obtained, then swallows any exception and returns a fixed default (false, 0, 1.0 or null) or
 * does nothing, so callers must check IsValid or the returned values instead of catching errors.
 */
using System;
using System.Windows.Forms;

using SE.Classes.COM;

namespace SE.Explorer.Tabs.View.Pdf.Wrappers
{
	/// Class encapsulates pdf file object
	public class FileBase
	{
		public bool IsValid{ get { return (null != m_oControl); } }
		public object Control{ get { return m_oControl; } }
		private ISTDUFile	m_oControl = null;

		/// <summary>
		/// Unlike every other member, the constructor has no try block. A malformed GUID string, an
		/// unregistered class or an object lacking ISTDUFile throws out to the caller.
		/// </summary>
		public FileBase( string strGUID )
		{
			Guid guidCLSID = new Guid( strGUID );
			m_oControl = ( ISTDUFile ) System.Activator.CreateInstance( 
			System.Type.GetTypeFromCLSID( guidCLSID ) );
		}

		public bool OpenFile( string strFilePath )
		{
			if( null == m_oControl )
				return false;

			try
			{
				m_oControl.OpenFile( strFilePath );
			}
			catch{ return false; }

			return true;
		}

		public bool CloseFile( )
		{
			if( null == m_oControl )
				return false;

			try
			{
				m_oControl.CloseFile( );
			}
			catch{ return false; }

			return true;
		}

		/// <summary>
		/// A result of 0 means an empty document, a missing control or a failed call alike.
		/// </summary>
		public int PageCount
		{
			get
			{
				if( null == m_oControl )
					return 0;

				int	 nResult = 0;
				try
				{
					nResult = m_oControl.PageCount;
				}
				catch{ return 0; }

				return nResult;
			}
		}

		/// <summary>
		/// nIndex goes to the component unchecked; an index the component rejects by throwing
		/// yields 0, the same as a missing control.
		/// </summary>
		public int PageWidth( int nIndex )
		{
			if( null == m_oControl )
				return 0;

			int	 nResult = 0;
			try
			{
				nResult = m_oControl.get_PageWidth( nIndex );
			}
			catch{ return 0; }

			return nResult;
		}

		public int PageHeight( int nIndex )
		{
			if( null == m_oControl )
				return 0;

			int	 nResult = 0;
			try
			{
				nResult = m_oControl.get_PageHeight( nIndex );
			}
			catch{ return 0; }

			return nResult;
		}
	}
	/// Class encapsulates the viewer control
	public class STDView : AxHost
	{
		public bool IsValid{ get { return (null != m_oControl); } }
		// Contains GUIDs supported by the class
		public static string[] c_strGIUDs = new string[]
			{ "027A0AFA-F2FF-4E27-B5EB-8DCF74BC0C5E",
			  "82214C0B-F703-4BF0-91E8-BFAC0A385722"
		};
		private ISTDView m_oControl = null;

		public STDView( string strClsid ) : base( strClsid )
		{}

		/// <summary>
		/// AxHost calls this after creating the hosted control. Until then m_oControl is null, so
		/// members return defaults and setters do nothing. A failed bind leaves it null for good.
		/// </summary>
		protected override void AttachInterfaces( )
		{
			try
			{
				m_oControl = ( ISTDView ) COMWrapper.Wrap( GetOcx( ), typeof( ISTDView ) );
			}
			catch{ m_oControl = null; }
		}

		public object FileReader
		{
			get
			{
				if( null == m_oControl )
					return null;
				try
				{
					return m_oControl.FileReader;
				}
				catch{ return null; }
			}
			set
			{
				if( null == m_oControl )
					return;
				try
				{
					m_oControl.FileReader = value;
				}
				catch{}
			}
		}

		/// <summary>
		/// When no value can be read, 1.0 is returned.
		/// </summary>
		public double Zoom
		{
			get
			{
				if( null == m_oControl )
					return 1.0;
				try
				{
					return m_oControl.Zoom;
				}
				catch{ return 1.0; }
			}
			set
			{
				if( null == m_oControl )
					return;
				try
				{
					m_oControl.Zoom = value;
				}
				catch{}
			}
		}

		/// <summary>
		/// Errors from the control are discarded, so the caller cannot tell whether the XML state
		/// was applied.
		/// </summary>
		public void LoadStateFromXML( string strXML )
		{
			if( null == m_oControl )
				return;
			try
			{
				m_oControl.LoadStateFromXML( strXML );
			}
			catch{}
		}
	}

	/// Class encapsulates the simple viewer control
	public class STDViewSimple : AxHost
	{
		public bool IsValid{ get { return (null != m_oControl); } }
		// Contains CLSIDs supported by the control
		public static string[] c_strGIUDs = new string[]
			{ "FF1C5798-A881-4DBA-BB6D-4759EDB9CCAA",
			  "F8D12CF6-3709-4B99-8D7F-366533A7CECB"
			};
		private ISTDViewSimple m_oControl = null;

		public STDViewSimple( string strClsid ) : base( strClsid )
		{}

		protected override void AttachInterfaces( )
		{
			try
			{
				m_oControl = ( ISTDViewSimple ) COMWrapper.Wrap( GetOcx( ), typeof( ISTDViewSimple ) );
			}
			catch{ m_oControl = null; }
		}

		public object FileReader
		{
			get
			{
				if( null == m_oControl )
					return null;
				try
				{
					return m_oControl.FileReader;
				}
				catch{ return null; }
			}
			set
			{
				if( null == m_oControl )
					return;
				try
				{
					m_oControl.FileReader = value;
				}
				catch{}
			}
		}

		public int PagesCount
		{
			get
			{
				if( null == m_oControl )
					return 0;
				try
				{
					return m_oControl.PagesCount;
				}
				catch{ return 0; }
			}
		}

		/// <summary>
		/// The setter passes value through without comparing it to PagesCount; a rejected page
		/// number is silently ignored.
		/// </summary>
		public int CurrentPage
		{
			get
			{
				if( null == m_oControl )
					return 0;
				try
				{
					return m_oControl.CurrentPage;
				}
				catch{ return 0; }
			}
			set
			{
				if( null == m_oControl )
					return ;
				try
				{
					m_oControl.CurrentPage = value;
				}
				catch{}
			}
		}

		public bool ShowMargin
		{
			get
			{
				if( null == m_oControl )
					return false;
				try
				{
					return m_oControl.ShowMargin;
				}
				catch{ return false; }
			}
			set
			{
				if( null == m_oControl )
					return ;
				try
				{
					m_oControl.ShowMargin = value;
				}
				catch{}
			}
		}
	}
}
