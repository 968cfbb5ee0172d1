/*
 * Provides two helpers: a stop flag for enumeration jobs, built on named manual-reset system
 * events, and a reader for compound-storage files. AsyncStop attaches to one named event plus a
 * shared global stop event; IsSignaled polls both without blocking, and Signal sets only the named
 * one. IStorageWrapper opens a storage file through Ole32 and can walk it depth-first. Each
 * storage and stream it finds becomes a FileObject in foCollection, and each FileObject keeps its
 * COM object open. OpenUCOMStream opens one stream by name on demand.
 */
using System;
using System.Security;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using ComTypes = System.Runtime.InteropServices.ComTypes;
using SE.Controls.ResourceBrowser.Classes.ResourcesThumbsDb;
using SE.Controls.ResourceBrowser.Classes.ResourcesThumbsDb.StgStorage;

namespace SE.IO.Enumeration
{
	/// <summary>
	/// IO enumeration 
	/// </summary>
	public class AsyncStop
	{
		/// <summary>
		/// Holds the event name, set only after the named event was attached; a failed attach
		/// leaves the previous name and handles in place.
		/// </summary>
		private string m_strName							= "";
		private System.Threading.EventWaitHandle m_oEventNamed		= null;
		/// <summary>
		/// Shared stop event that every instance opens or creates, so one Set on it stops all
		/// pollers; its own success is never checked.
		/// </summary>
		private System.Threading.EventWaitHandle m_oEventGlobal		= null;

		/// <summary>
		/// AsyncStop
		/// </summary>
		public AsyncStop()
		{

		} ///////////////////////////////////////////////////////////////////
		
		/// <summary>
		/// AsyncStop
		/// </summary>
		public AsyncStop( string strEventName )
		{
			// The bool result is discarded, so a failed attach leaves both handles null and
			// IsSignaled then always returns false.
			OpenOrCreate( strEventName );
		} ///////////////////////////////////////////////////////////////////
		
		/// <summary>
		/// Open
		/// </summary>
		public bool Open( string strEventName )
		{
			// Try to open named event
			if ( !Open( strEventName, ref m_oEventNamed ) )
				return false;

			// Try to open global event
			OpenOrCreate( Common.GlobalStopEventName, ref m_oEventGlobal );
			// The name is recorded only once the named event is held, whatever happened with the
			// global event.
			m_strName = strEventName; 
			return true;
		} ///////////////////////////////////////////////////////////////////
		
		/// <summary>
		/// Create
		/// </summary>
		public bool Create( string strEventName )
		{
			// Try to create named event
			if ( !Create( strEventName, ref m_oEventNamed ) )
				return false;

			// Try to open global event
			OpenOrCreate( Common.GlobalStopEventName, ref m_oEventGlobal );
			m_strName = strEventName; 
			return true;
		} ///////////////////////////////////////////////////////////////////

		/// <summary>
		/// OpenOrCreate
		/// </summary>
		public bool OpenOrCreate( string strEventName )
		{
			// Try to create or get named event

			if ( !OpenOrCreate( strEventName, ref m_oEventNamed ) )
				return false;

			// Try to open global event
			OpenOrCreate( Common.GlobalStopEventName, ref m_oEventGlobal );
			m_strName = strEventName; 
			return true;
		} ///////////////////////////////////////////////////////////////////

		
		/// <summary>
		/// IsSignaled
		/// </summary>
		public bool IsSignaled()
		{
			// Check 
			if ( m_oEventNamed == null && null == m_oEventGlobal ) 
				return false;

			// Check if event has been signaled
			try
			{
				// A timeout of zero makes WaitOne a poll that returns at once; the events are
				// manual-reset, so a signal stays set for every later poll.
				if ( null != m_oEventNamed )
				{
					if ( m_oEventNamed.WaitOne( 0, false ) )
						return true;
				}
				// The global event is checked even when the named one is absent, so a global stop
				// still reaches an instance that holds only it.
				if ( null != m_oEventGlobal )
				{
					if ( m_oEventGlobal.WaitOne( 0, false ) )
						return true;
				}
			}
			catch
			{
			}
			// Any exception from WaitOne, such as on a disposed handle, is reported as not
			// signaled.
			return false;
		} ///////////////////////////////////////////////////////////////////

		/// <summary>
		/// Signal
		/// </summary>
		public bool Signal()
		{
			// Check 
			if ( null == m_oEventNamed )
				return false;

			// Signal
			try
			{
				// Only the instance's own event is set; the global event is never set here.
				return ( m_oEventNamed.Set() );
			}
			catch
			{
			}
			return false;
		} ///////////////////////////////////////////////////////////////////
	
		/// <summary>
		/// Shared attach step for the public methods: it writes the handle through ref, and on
		/// failure it leaves it null.
		/// </summary>
		private bool Open( string strEventName, ref System.Threading.EventWaitHandle oEvent )
		{
			// Check 
			if ( null == strEventName || strEventName.Length < 1 )
				return false;

			// Try to open
			try
			{
				// Open event
				System.Threading.EventWaitHandle oNew = System.Threading.EventWaitHandle.OpenExisting( strEventName );
				CloseEvent( ref oEvent );
				oEvent = oNew;
				// OpenExisting throws when no event has that name, so that case ends in the catch
				// and returns false.
				if ( null != oEvent )
					return true;
			}
			catch
			{
				CloseEvent( ref oEvent );
			}
			return false;
		} ///////////////////////////////////////////////////////////////////
		
		/// <summary>
		/// An empty or null name is refused, so an unnamed local event is never created here.
		/// </summary>
		private bool Create( string strEventName, ref System.Threading.EventWaitHandle oEvent )
		{
			// Check 
			if ( null == strEventName || strEventName.Length < 1 )
				return false;

			// Try to create
			try
			{
				// Create where signaling must be manually reset
				System.Threading.EventWaitHandle oNew = new System.Threading.EventWaitHandle( false, System.Threading.EventResetMode.ManualReset, strEventName );
				CloseEvent( ref oEvent );
				oEvent = oNew;
				// If an event with this name already exists, the constructor attaches to it rather
				// than failing, so Create also succeeds for existing names.
				if ( null != oEvent )
					return true;
			}
			catch
			{
				CloseEvent( ref oEvent );
			}
			return false;
		} ///////////////////////////////////////////////////////////////////
		
		/// <summary>
		/// Opening first keeps an existing event's current state; Create runs only when no event
		/// has the name yet.
		/// </summary>
		private bool OpenOrCreate( string strEventName, ref System.Threading.EventWaitHandle oEvent )
		{
			// Try to open
			if ( Open( strEventName, ref oEvent ) ) return true;
			
			// Try to create
			return Create( strEventName, ref oEvent );
		} ///////////////////////////////////////////////////////////////////

		private static void CloseEvent( ref System.Threading.EventWaitHandle oEvent )
		{
			if ( null != oEvent )
				oEvent.Close();
			oEvent = null;
		} ///////////////////////////////////////////////////////////////////

	} // AsyncStop

} // SE.IO.Enumeration

namespace SE.Controls.ResourceBrowser.Classes.ResourcesThumbsDb.StgStorage
{
	/// <summary>
	/// Skips the runtime's security stack walk on every unmanaged call through these declarations.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	public class Interop
	{
		/// <summary>
		/// These HRESULTs are compared as uint, because failure codes have the high bit set and do
		/// not fit a positive int.
		/// </summary>
		public const uint S_OK = 0x0;
		public const uint STG_E_FILENOTFOUND = 0x80030002;
		public const uint STG_E_INVALIDNAME = 0x800300fc;
		public static Guid WINTRUST_ACTION_GENERIC_VERIFY_V2 = new Guid( "00AAC56B-CD44-11d0-8CC2-00C04FC295EE" );

		/// <summary>
		/// Storage class: IStorage
		/// </summary>
		[ComImport]
		[Guid( "0000000B-0000-0000-C000-000000000046" )]
		[InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
		[SuppressUnmanagedCodeSecurity]
		public interface IStorage
		{
			/* Create a new stream object with the specified name */
			[return: MarshalAs( UnmanagedType.Interface )]
			ComTypes.IStream CreateStream( [MarshalAs( UnmanagedType.BStr )]string pwcsName,
										[MarshalAs( UnmanagedType.U4 )] int grfMode,
										[MarshalAs( UnmanagedType.U4 )] int reserved1,
										[MarshalAs( UnmanagedType.U4 )] int reserved2 );

			/* Open an existing stream object within this storage object in the specified mode */
			[return: MarshalAs( UnmanagedType.Interface )]
			ComTypes.IStream OpenStream( [MarshalAs( UnmanagedType.BStr )] string pwcsName,
										 IntPtr reserved1,
										 [MarshalAs( UnmanagedType.U4 )] int grfMode,
										 [MarshalAs( UnmanagedType.U4 )] int reserved2 );

			/* Create a new storage object with the specified name*/
			[return: MarshalAs( UnmanagedType.Interface )]
			IStorage CreateStorage( [MarshalAs( UnmanagedType.BStr )] string pwcsName,
									[MarshalAs( UnmanagedType.U4 )] int grfMode,
									[MarshalAs( UnmanagedType.U4 )] int reserved1,
									[MarshalAs( UnmanagedType.U4 )] int reserved2 );

			/* Open an existing storage object with the specified name*/
			[return: MarshalAs( UnmanagedType.Interface )]
			IStorage OpenStorage( [MarshalAs( UnmanagedType.BStr )] string pwcsName,
								  IntPtr pstgPriority,
								  [MarshalAs( UnmanagedType.U4 )] int grfMode,
								  IntPtr snbExclude,
								  [MarshalAs( UnmanagedType.U4 )] int reserved );

			/* Copy the contents of this storage object to another storage object */
			void CopyTo( int ciidExclude,
						 [MarshalAs( UnmanagedType.LPArray )]	  Guid[] rgiidExclude,
						 IntPtr /*SNB*/ snbExclude,
						 [MarshalAs( UnmanagedType.Interface )]   IStorage pstgDest );

			/* Moves 1..n elements in this storage object to another storage object*/
			void MoveElementTo(	[MarshalAs( UnmanagedType.BStr )] string pwcsName,
								[MarshalAs( UnmanagedType.Interface )] IStorage pstgDest,
								[MarshalAs( UnmanagedType.BStr )] string pwcsNewName,
								[MarshalAs( UnmanagedType.U4 )]int grfFlags );

			/* Commit all changes since the last commmit operation*/
			void Commit( int grfCommitFlags );

			/* Discard all changes since the last commit operation*/
			void Revert();

			/* Get an enumerator for objects in this storage object*/
			int EnumElements(	[MarshalAs( UnmanagedType.U4 )] int reserved1,
											IntPtr reserved2, 
								 [MarshalAs( UnmanagedType.U4 )] int reserved3,
								 [MarshalAs( UnmanagedType.Interface )] out IEnumSTATSTG ppenum );

			/* Destroy and release the specified storage or stream element from this storage object */
			void DestroyElement( [MarshalAs( UnmanagedType.BStr )] string pwcsName );

			/* Rename the specified element in this storage object */
			void RenameElement( [MarshalAs( UnmanagedType.BStr )] string pwcsOldName,
								[MarshalAs( UnmanagedType.BStr )] string pwcsNewName );

			/* Set the create, access and modify times of the specified storage or stream element*/
			void SetElementTimes(	[MarshalAs( UnmanagedType.BStr )] string pwcsName,
										ComTypes.FILETIME pctime,
										ComTypes.FILETIME patime,
										ComTypes.FILETIME pmtime );

			/* Sets or changes the CLSID in the storage object's STATSTG structure*/
			void SetClass( ref Guid clsid );

			/* Changes state bits stored in the storage object's STATSTG structure*/
			void SetStateBits( int grfStateBits, int grfMask );

			/* Retrieve a STATSTG structure describing storage object*/
			int Stat( out ComTypes.STATSTG pStatStg, int grfStatFlag );
		}
		
		/// <summary>
		/// Marked as not visible to COM, so this struct is not exported to COM type libraries.
		/// </summary>
		[ComVisible( false )]
		public struct ITS_Control_Data
		{
			public int	cdwControlData;
			public int	adwControlData;
		}
		
		/// <summary>
		/// These values match the type field of STATSTG, which the enumerator switches on.
		/// </summary>
		public const int STGTY_STORAGE = 0x1;
		public const int STGTY_STREAM = 0x2;
		public const int STGTY_LOCKBYTES = 0x3;
		public const int STGTY_PROPERTY = 0x4;
		
		/// <summary>
		/// The methods must stay in this exact order, because an IUnknown-based COM interface is
		/// called through its vtable slots.
		/// </summary>
		[ComImport]
		[Guid( "0000000D-0000-0000-C000-000000000046" )]
		[InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
		[SuppressUnmanagedCodeSecurity]
		public interface IEnumSTATSTG
		{
			/// <summary>
			/// Returns 0 when the requested count was fetched and a nonzero success code when fewer
			/// were; with celt 1, the end of the list gives pceltFetched 0.
			/// </summary>
			int Next(	int celt,
						out ComTypes.STATSTG rgVar, 
						out int pceltFetched );

			int Skip( int celt );

			int Reset();

			int Clone( out IEnumSTATSTG newEnum );
		}
		
		public const int COMPACT_DATA = 0x00000000;
		public const int COMPACT_DATA_AND_PATH = 0x00000001;
		
		/// <summary>
		/// Returns an HRESULT and hands back the root storage through the out parameter.
		/// </summary>
		[DllImport( "Ole32.dll" )]
		public static extern int StgOpenStorage(	[MarshalAs( UnmanagedType.LPWStr )] string wcsName,
													IStorage pstgPriority,
													int grfMode,
													IntPtr snbExclude,
													int reserved,
													out IStorage storage );
	} // Interop
} // SE.Controls.ResourceBrowser.Classes.ResourcesThumbsDb.StgStorage

namespace SE.Controls.ResourceBrowser.Classes.ResourcesThumbsDb.StgStorage
{
	/// <summary>
	/// Base walker: it turns the elements of a storage tree into FileObject entries in
	/// foCollection.
	/// </summary>
	public class IBaseStorageWrapper
	{
		/// <summary>
		/// Root storage; derived classes open it, and the public enumerator uses it.
		/// </summary>
		protected Interop.IStorage	 storage;
		/// <summary>
		/// Static, so every instance shares one value and the most recently set path applies to all
		/// of them.
		/// </summary>
		private static string		 baseUrl;
		public FileObjectCollection foCollection;

		public Interop.IStorage Storage
		{
			get { return storage; }
		}

		public static string BaseUrl
		{
			get { return baseUrl; }
			// The setter appends a suffix, for example "C:\x\thumbs.db" is stored as
			// "C:\x\thumbs.db::/".
			set	{ baseUrl = value + "::/"; }
		}
		
		public IBaseStorageWrapper()
		{
			foCollection = new FileObjectCollection();
		}
		
		/// <summary>
		/// Public entry point; it starts the recursion with an empty base path.
		/// </summary>
		public virtual void EnumIStorageObject( Interop.IStorage stgEnum )
		{
			EnumIStorageObject( stgEnum, "" );
		}
		
		/// <param name="stgEnum">Storzge to enumerate</param>
		/// <param name="BasePath">Base path</param>
		protected void EnumIStorageObject( Interop.IStorage stgEnum, string BasePath )
		{
			Interop.IEnumSTATSTG	enumElms;
			stgEnum.EnumElements(	0,
									IntPtr.Zero,
									0,
									out enumElms );
			// Puts the enumerator at the first element before the loop reads one element per call.
			enumElms.Reset();
			ComTypes.STATSTG	sStat;
			int					iFetched;

			// The loop ends when Next returns a nonzero code or fetches nothing.
			while( 0 == enumElms.Next( 1, out sStat, out iFetched ) )
			{
				// end of iteration
				if( 0 == iFetched ) return;

				FileObject foEntry = new FileObject();
				foEntry.FileType = sStat.type;

				switch( sStat.type )
				{
						// storages
					case Interop.STGTY_STORAGE:
						// Mode 0x10 asks for exclusive sharing with read access, which compound
						// files require for nested elements.
						Interop.IStorage subStg = stgEnum.OpenStorage(	sStat.pwcsName,
																		IntPtr.Zero,
																		0x10/*STGM.STGM_SHARE_EXCLUSIVE*/,
																		IntPtr.Zero,
																		0 );
						if( subStg != null )
						{
							// Names are joined with a "/" separator: storage "A" inside storage "B"
							// gets the path "B/A/".
							string elpath = BasePath + sStat.pwcsName.ToString() + "/";
							foEntry.FileStorage		= subStg;
							foEntry.FilePath		= BasePath;
							foEntry.FileName		= sStat.pwcsName.ToString();
							// The parent is added before the recursion, so each storage precedes
							// its descendants in the collection.
							foCollection.Add( foEntry );
							
							// Recurses depth-first; each level keeps its own enumerator while its
							// children are listed.
							EnumIStorageObject( subStg, elpath );
						}
						break;

						// bytestream
					case Interop.STGTY_STREAM:
						// Streams get the same exclusive read mode as storages, and each stays
						// open inside its FileObject.
						ComTypes.IStream subStm = stgEnum.OpenStream(	sStat.pwcsName,
																		IntPtr.Zero,
																		0x10/*STGM.STGM_SHARE_EXCLUSIVE*/,
																		0 );
						foEntry.FilePath	= BasePath;
						foEntry.FileName	= sStat.pwcsName.ToString();
						foEntry.FileStream	= subStm;
						foCollection.Add( foEntry );
						break;

						// not a real COM structured storage object, 
					case Interop.STGTY_PROPERTY:
						// Property and lock-bytes elements are skipped, so no FileObject is added
						// for them.
						break;

					case Interop.STGTY_LOCKBYTES:
						break;
				}
			}
		}
	} // IBaseStorageWrapper
	
	/// <summary>
	/// Opens a storage file at construction and, if asked, lists its whole tree into foCollection.
	/// </summary>
	public class IStorageWrapper : IBaseStorageWrapper
	{
		/// <param name="enumStorage">true to enum</param>
		public IStorageWrapper( string workPath, bool enumStorage )
		{
			// Mode 0x20 opens the file for reading while denying writes to others; a failed open
			// throws the exception of its HRESULT before storage is used.
			Marshal.ThrowExceptionForHR( Interop.StgOpenStorage(	workPath,
										null,
										0x20/*STGM.STGM_SHARE_DENY_WRITE*/,
										IntPtr.Zero,
										0,
										out storage ) );

			// Sets the static BaseUrl, so every wrapper now reports this file's path.
			IBaseStorageWrapper.BaseUrl = workPath;
			ComTypes.STATSTG sStat = new ComTypes.STATSTG();
			// With the no-name flag, Stat does not fill in an element name string.
			storage.Stat( out sStat, 0x1/*STATFLAG.STATFLAG_NONAME*/ );

			if( enumStorage )
			{
				// Calls the override, which walks the root storage.
				EnumIStorageObject( storage );
			}
		}
		
		public override void EnumIStorageObject( Interop.IStorage stgEnum )
		{
			// Walks the root storage whatever argument is passed.
			base.EnumIStorageObject( storage );
		}

		/// <summary>
		/// Opens one stream by name. A null parent means the root storage, and it returns null when
		/// the stream cannot be opened.
		/// </summary>
		public FileObject OpenUCOMStream( Interop.IStorage parentStorage, string fileName )
		{
			if( parentStorage == null ) parentStorage = storage;
			FileObject foEntry = null;
			ComTypes.STATSTG sStat = new ComTypes.STATSTG();
			// A STATSTG is filled in by hand so the entry gets the same name and type fields as
			// one found by enumeration.
			sStat.pwcsName = fileName;
			sStat.type		= Interop.STGTY_STREAM;

			try
			{
				foEntry = new FileObject();
				ComTypes.IStream subStm = parentStorage.OpenStream(	sStat.pwcsName,
																	IntPtr.Zero,
																	0x10/*STGM.STGM_SHARE_EXCLUSIVE*/,
																	0 );
				if( subStm != null )
				{
					foEntry.FileType	= sStat.type;
					// FilePath is left empty even when the stream comes from a nested storage.
					foEntry.FilePath	= "";
					foEntry.FileName	= sStat.pwcsName.ToString();
					foEntry.FileStream	= subStm;
				}
				else
				{
					foEntry = null;
				}
			}
			catch
			{
				// Any COM failure, such as an unknown name, ends with a null result rather than an
				// exception.
				foEntry = null;
			}

			return foEntry;
		}
	} // IStorageWrapper
} // SE.Controls.ResourceBrowser.Classes.ResourcesThumbsDb.StgStorage
