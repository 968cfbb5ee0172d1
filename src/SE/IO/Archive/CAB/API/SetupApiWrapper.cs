/*
 * setupapi.dll: walks a cabinet's entries, calling back once per notification. The callback's
 * first argument is the context handed to SetupIterateCabinet.
 */
using System;
using System.Runtime.InteropServices;

namespace SE.IO.Archive.CAB.API
{
	public delegate uint PSP_FILE_CALLBACK(uint context, uint notification, IntPtr param1, IntPtr param2);

	public class SetupApiWrapper
	{
		public const uint SPFILENOTIFY_FILEINCABINET = 0x00000011;
		public const uint SPFILENOTIFY_FILEEXTRACTED = 0x00000013;

		public const uint FILEOP_ABORT = 0;
		public const uint FILEOP_DOIT = 1;
		public const uint FILEOP_SKIP = 2;

		[DllImport("setupapi.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "SetupIterateCabinetW")]
		public static extern bool SetupIterateCabinet(string cabinetFile, uint reserved, PSP_FILE_CALLBACK msgHandler, uint context);
	}
}
