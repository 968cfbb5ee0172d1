/*
 * Declares the COM stream interface used to read, write, seek, resize, lock and copy the byte
 * contents of a storage stream. Every method returns the raw HRESULT, and byte counts and new
 * positions come back through IntPtr out-pointers rather than managed out parameters.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SE.Controls.Explorer.ShellDll
{
	[ComImport, GuidAttribute( "0000000C-0000-0000-C000-000000000046" ),
	InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
	public interface IStream
	{
		/// <summary>
		/// cb must not exceed pv.Length. pcbRead may be IntPtr.Zero when the number of bytes read
		/// is not needed; otherwise it must point to a 32-bit buffer.
		/// </summary>
		[MethodImpl( MethodImplOptions.PreserveSig )]
		int Read(
			[MarshalAs( UnmanagedType.LPArray )] 
			byte[] pv,
			[MarshalAs( UnmanagedType.U4 )] int cb,
			IntPtr pcbRead
			);

		[MethodImpl( MethodImplOptions.PreserveSig )]
		int Write(
			[MarshalAs( UnmanagedType.LPArray )]
			byte[] pv,
			[MarshalAs( UnmanagedType.U4 )] int cb,
			IntPtr pcbWritten
			);

		/// <summary>
		/// The System.IO.SeekOrigin values Begin, Current and End are 0, 1 and 2, which match the
		/// native seek origins, so the managed enum passes straight through.
		/// </summary>
		[MethodImpl( MethodImplOptions.PreserveSig )]
		int Seek(
			[MarshalAs( UnmanagedType.I8 )] long dlibMove,
			SeekOrigin dwOrigin,
			IntPtr plibNewPosition
			);

		[MethodImpl( MethodImplOptions.PreserveSig )]
		int SetSize( [MarshalAs( UnmanagedType.I8 )] long libNewSize );

		[MethodImpl( MethodImplOptions.PreserveSig )]
		int CopyTo(
			IStream pstm,
			[MarshalAs( UnmanagedType.I8 )] long cb,
			IntPtr pcbRead,
			IntPtr pcbWritten
			);

		[MethodImpl( MethodImplOptions.PreserveSig )]
		int Commit( ShellAPI.STGC grfCommitFlags );

		[MethodImpl( MethodImplOptions.PreserveSig )]
		int Revert();

		[MethodImpl( MethodImplOptions.PreserveSig )]
		int LockRegion(
			[MarshalAs( UnmanagedType.I8 )] long libOffset,
			[MarshalAs( UnmanagedType.I8 )] long cb,
			ShellAPI.LOCKTYPE dwLockType
			);

		[MethodImpl( MethodImplOptions.PreserveSig )]
		int UnlockRegion(
			[MarshalAs( UnmanagedType.I8 )] long libOffset,
			[MarshalAs( UnmanagedType.I8 )] long cb,
			ShellAPI.LOCKTYPE dwLockType
			);

		[MethodImpl( MethodImplOptions.PreserveSig )]
		int Stat( out ShellAPI.STATSTG pstatstg, ShellAPI.STATFLAG grfStatFlag );

		[MethodImpl( MethodImplOptions.PreserveSig )]
		int Clone( out IntPtr ppstm );
	}
}
