/*
 * Declares the GDI DeleteObject import for releasing GDI object handles.
 */
using System;
using System.Runtime.InteropServices;

namespace SE.Imports
{
	public class Gdi32
	{
		[DllImport("gdi32")]
		public static extern bool DeleteObject(IntPtr hObject);
	}
}
