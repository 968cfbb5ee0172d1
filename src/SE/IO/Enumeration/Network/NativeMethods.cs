/*
 * The mpr.dll calls and types the network enumerators use, and the request (EnumInfo) that one
 * level of their walk works on.
 */
using System;
using System.Runtime.InteropServices;

namespace SE.IO.Enumeration.Network
{
	public enum ErrorCodes
	{
		NO_ERROR				= 0,
		ERROR_NO_MORE_ITEMS		= 259
	}

	public enum ResourceScope
	{
		RESOURCE_GLOBALNET		= 2
	}

	public enum ResourceType
	{
		RESOURCETYPE_DISK		= 1
	}

	public enum ResourceUsage
	{
		RESOURCEUSAGE_CONTAINER	= 2
	}

	public enum ResourceDisplayType
	{
		RESOURCEDISPLAYTYPE_SERVER	= 2,
		RESOURCEDISPLAYTYPE_SHARE	= 3
	}

	/// <summary>
	/// A class, so Marshal.PtrToStructure can fill an existing object.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public class NETRESOURCE
	{
		public ResourceScope		dwScope;
		public ResourceType			dwType;
		public ResourceDisplayType	dwDisplayType;
		public ResourceUsage		dwUsage;
		public string				lpLocalName;
		public string				lpRemoteName;
		public string				lpComment;
		public string				lpProvider;
	}

	public class NativeMethods
	{
		[DllImport("mpr.dll", CharSet = CharSet.Unicode, EntryPoint = "WNetOpenEnumW")]
		public static extern ErrorCodes WNetOpenEnum(ResourceScope dwScope, ResourceType dwType, ResourceUsage dwUsage, NETRESOURCE lpNetResource, out IntPtr lphEnum);

		[DllImport("mpr.dll", CharSet = CharSet.Unicode, EntryPoint = "WNetEnumResourceW")]
		public static extern ErrorCodes WNetEnumResource(IntPtr hEnum, ref uint lpcCount, IntPtr lpBuffer, ref uint lpBufferSize);

		[DllImport("mpr.dll")]
		public static extern ErrorCodes WNetCloseEnum(IntPtr hEnum);
	}

	/// <summary>
	/// One level of a network walk: the node to fill, the resource to start from, the stop event's
	/// name, whether containers below get their own threads, whether this level sorts and ends the
	/// node's update, and whether it is done.
	/// </summary>
	public class EnumInfo
	{
		public SE.IO.Items.ItemBase	ItemBase			= null;
		public string				EventName			= "";
		public NETRESOURCE			EnumerateResource	= new NETRESOURCE();
		public bool					EnumerateAsync		= false;
		public bool					Finalize			= false;
		public volatile bool		Done				= false;

		public ResourceScope	EnumerateScope	{ get { return EnumerateResource.dwScope; } }
		public ResourceType		EnumerateType	{ get { return EnumerateResource.dwType; } }
		public ResourceUsage	EnumerateUsage	{ get { return EnumerateResource.dwUsage; } }

		public void FromEnumInfo(EnumInfo oEnum)
		{
			ItemBase			= oEnum.ItemBase;
			EventName			= oEnum.EventName;
			EnumerateAsync		= oEnum.EnumerateAsync;
			EnumerateResource	= oEnum.EnumerateResource;
		}
	}
}
