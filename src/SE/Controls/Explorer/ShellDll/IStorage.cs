/*
 * Declares the COM structured-storage interface, so managed code can create, open, copy, move,
 * rename, delete and commit named streams and sub-storages inside a compound storage object. Every
 * method keeps PreserveSig, so the raw HRESULT comes back as an int and a failure never raises a
 * managed exception; callers must check the sign themselves. Child streams, storages and
 * enumerators come back as raw IntPtr interface pointers, which the caller owns and must release.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SE.Controls.Explorer.ShellDll
{
	/// <summary>
	/// With ComImport and an IUnknown-based layout, each call goes through its vtable slot, so the
	/// members below must stay in exactly this order; inserting or reordering one shifts every
	/// later call.
	/// </summary>
	[ComImport, GuidAttribute( "0000000B-0000-0000-C000-000000000046" ),
	InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
	public interface IStorage
	{
		[MethodImpl( MethodImplOptions.PreserveSig )]
		int CreateStream(
			[MarshalAs( UnmanagedType.LPWStr )] string pwcsName,
			ShellAPI.STGM	grfMode,
			int			reserved1,
			int			reserved2,
			out IntPtr	ppstm
			);

		[MethodImpl( MethodImplOptions.PreserveSig )]
		int OpenStream(
			[MarshalAs( UnmanagedType.LPWStr )] string pwcsName,
			IntPtr		reserved1,
			ShellAPI.STGM	grfMode,
			int			reserved2,
			out IntPtr	ppstm
			);

		[MethodImpl( MethodImplOptions.PreserveSig )]
		int CreateStorage(
			[MarshalAs( UnmanagedType.LPWStr )] string pwcsName,
			ShellAPI.STGM	grfMode,
			int			reserved1,
			int			reserved2,
			out IntPtr	ppstg
			);

		[MethodImpl( MethodImplOptions.PreserveSig )]
		int OpenStorage(
			[MarshalAs( UnmanagedType.LPWStr )] string pwcsName,
			IStorage	pstgPriority,
			ShellAPI.STGM	grfMode,
			IntPtr		snbExclude,
			int			reserved,
			out IntPtr	ppstg
			);

		/// <summary>
		/// rgiidExclude is passed by reference as a single Guid, so with this signature ciidExclude
		/// can only be 0 or 1.
		/// </summary>
		[MethodImpl( MethodImplOptions.PreserveSig )]
		int CopyTo(
			int			ciidExclude,
			ref Guid	rgiidExclude,
			IntPtr		snbExclude,
			IStorage	pstgDest
			);

		[MethodImpl( MethodImplOptions.PreserveSig )]
		int MoveElementTo(
			[MarshalAs( UnmanagedType.LPWStr )] string pwcsName,
			IStorage	pstgDest,
			[MarshalAs( UnmanagedType.LPWStr )] string pwcsNewName,
			ShellAPI.STGMOVE grfFlags
			);

		/// <summary>
		/// Changes made in transacted mode stay pending until Commit is called, and Revert discards
		/// them.
		/// </summary>
		[MethodImpl( MethodImplOptions.PreserveSig )]
		int Commit( ShellAPI.STGC grfCommitFlags );

		[MethodImpl( MethodImplOptions.PreserveSig )]
		int Revert();

		[MethodImpl( MethodImplOptions.PreserveSig )]
		int EnumElements(
			int			reserved1,
			System.IntPtr reserved2,
			int			reserved3,
			out IntPtr	ppenum
			);

		[MethodImpl( MethodImplOptions.PreserveSig )]
		int DestroyElement(
			[MarshalAs( UnmanagedType.LPWStr )] string pwcsName
			);

		[MethodImpl( MethodImplOptions.PreserveSig )]
		int RenameElement(
			[MarshalAs( UnmanagedType.LPWStr )] string pwcsOldName,
			[MarshalAs( UnmanagedType.LPWStr )] string pwcsNewName
			);

		[MethodImpl( MethodImplOptions.PreserveSig )]
		int SetElementTimes(
			[MarshalAs( UnmanagedType.LPWStr )] string pwcsName,
			ShellAPI.FILETIME	pctime,
			ShellAPI.FILETIME	patime,
			ShellAPI.FILETIME	pmtime
			);

		[MethodImpl( MethodImplOptions.PreserveSig )]
		int SetClass( ref Guid clsid );

		[MethodImpl( MethodImplOptions.PreserveSig )]
		int SetStateBits(
			int grfStateBits,
			int grfMask
			);

		[MethodImpl( MethodImplOptions.PreserveSig )]
		int Stat(
			out ShellAPI.STATSTG	pstatstg,
			ShellAPI.STATFLAG		grfStatFlag
			);
	}
}
