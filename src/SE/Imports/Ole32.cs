/*
 * ole32.dll: COM start-up on a thread.
 */
using System;
using System.Runtime.InteropServices;

namespace SE.Imports
{
	public class Ole32
	{
		[DllImport("ole32.dll")]
		public static extern int CoInitialize(IntPtr pvReserved);
	}
}
