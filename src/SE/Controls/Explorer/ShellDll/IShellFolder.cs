using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SE.Controls.Explorer.ShellDll
{
    /// <summary>
    /// Exposes methods that either create or retrieve an enumeration object, translate name strings into file system path
    /// identifier lists (PIDLs), perform operations on objects that the shell namespace contains, or retrieve an
    /// interface from the object. This is the base interface for Shell Folder objects.
    /// </summary>
    [ComImport]
    [Guid( "000214E6-0000-0000-C000-000000000046" )]
    [InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
    public interface IShellFolder
    {
        /// <summary>
        /// Translates a file object's or folder's display name into an item identifier list. 
        /// Return value: error code, if any.
        /// </summary>
        /// <param name="hwnd">
        /// Optional window handle.
        /// </param>
        /// <param name="pbc">
        /// Optional bind context that controls the parsing operation. This parameter is normally set to NULL.
        /// </param>
        /// <param name="pszDisplayName">
        /// Pointer to a null-terminated Unicode string with the display name.
        /// </param>
        /// <param name="pchEaten">
        /// Pointer to a ULONG value that receives the number of characters of the display name that was parsed.
        /// </param>
        /// <param name="ppidl">
        /// Pointer to an ITEMIDLIST pointer that receives the item identifier list for the object.
        /// If an error occurs, then this parameter is set to NULL.
        /// </param>
        /// <param name="pdwAttributes">
        /// Optional parameter that can be used to query for file attributes.
        /// this can be values from the SFGAO enum.
        /// </param>
        [MethodImpl( MethodImplOptions.PreserveSig )]
        int ParseDisplayName( IntPtr hwnd, IntPtr pbc,
                              [MarshalAs( UnmanagedType.LPWStr )] string pszDisplayName,
                              ref uint pchEaten, out IntPtr ppidl, ref ShellAPI.SFGAO pdwAttributes );

        /// <summary>
        /// Allows a client to determine the contents of a folder by creating an item identifier
        /// enumeration object and returning its IEnumIDList interface.
        /// Return value: error code, if any.
        /// </summary>
        /// <param name="hwnd">
        /// If user input is required to perform the enumeration, this window handle should be used by
        /// the enumeration object as the parent window to take user input.
        /// </param>
        /// <param name="grfFlags">
        /// Flags indicating which items to include in the enumeration.
        /// For a list of possible values, see the SHCONTF enum.
        /// </param>
        /// <param name="enumIDList">Address that receives a pointer to the IEnumIDList interface of the
        /// enumeration object created by this method.</param>
        [MethodImpl( MethodImplOptions.PreserveSig )]
        int EnumObjects( IntPtr hwnd, ShellAPI.SHCONTF grfFlags, out IntPtr enumIDList );

        /// <summary>
        /// Retrieves an IShellFolder object for a subfolder.
        /// Return value: error code, if any.
        /// </summary>
        /// <param name="pidl">
        /// Address of an ITEMIDLIST structure (PIDL) that identifies the subfolder.
        /// </param>
        /// <param name="pbc">
        /// Optional address of an IBindCtx interface on a bind context object to be
        /// used during this operation.
        /// </param>
        /// <param name="riid">
        /// Identifier of the interface to return.
        /// </param>
        /// <param name="ppv">
        /// Address that receives the interface pointer.
        /// </param>
        [MethodImpl( MethodImplOptions.PreserveSig )]
        int BindToObject( IntPtr pidl, IntPtr pbc, ref Guid riid, out IntPtr ppv );

        /// <summary>
        /// Requests a pointer to an object's storage interface.
        /// Return value: error code, if any.
        /// </summary>
        /// <param name="pidl">
        /// Address of an ITEMIDLIST structure (PIDL) that identifies the subfolder
        /// relative to its parent folder.
        /// </param>
        /// <param name="pbc">
        /// Optional address of an IBindCtx interface on a bind context object to be
        /// used during this operation.
        /// </param>
        /// <param name="riid">
        /// Interface identifier (REFIID) of the requested interface.
        /// </param>
        /// <param name="ppv">
        /// Address that receives the interface pointer).
        /// </param>
        [MethodImplAttribute( MethodImplOptions.PreserveSig )]
        int BindToStorage( IntPtr pidl, IntPtr pbc,
                           ref Guid riid, out IntPtr ppv );

        /// <summary>
        /// Determines the relative order of two file objects or folders, given their item identifier lists.
        /// Return value: If this method is successful, the CODE field of the HRESULT contains one of the
        /// following values (the code can be retrieved using the helper function GetHResultCode).
        /// Negative A negative return value indicates that the first item should precede the second (pidl1 &lt; pidl2). 
        /// Positive A positive return value indicates that the first item should follow the second (pidl1 &gt; pidl2).
        /// Zero A return value of zero indicates that the two items are the same (pidl1 = pidl2).
        /// </summary>
        /// <param name="lParam">
        /// Value that specifies how the comparison should be performed. The lower Sixteen bits of lParam
        /// define the sorting rule. The upper sixteen bits of lParam are used for flags that modify the sorting rule.
        /// values can be from the SHCIDS enum.
        /// </param>
        /// <param name="pidl1">
        /// Pointer to the first item's ITEMIDLIST structure.
        /// </param>
        /// <param name="pidl2">
        /// Pointer to the second item's ITEMIDLIST structure.
        /// </param>
        [MethodImpl( MethodImplOptions.PreserveSig )]
        int CompareIDs( IntPtr lParam, IntPtr pidl1, IntPtr pidl2 );

        /// <summary>
        /// Requests an object that can be used to obtain information from or interact with a folder object.
        /// Return value: error code, if any.
        /// </summary>
        /// <param name="hwndOwner">
        /// Handle to the owner window.
        /// </param>
        /// <param name="riid">
        /// Identifier of the COM interface object to return.
        /// </param>
        /// <param name="ppv">
        /// Address that receives the interface pointer.
        /// </param>
        [MethodImpl( MethodImplOptions.PreserveSig )]
        int CreateViewObject( IntPtr hwndOwner, [MarshalAs( UnmanagedType.LPStruct )] Guid riid, out IntPtr ppv );

        /// <summary>
        /// Retrieves the attributes of one or more file objects or subfolders.
        /// Returns an HRESULT value that needs to checked using the follwing helper functions:
        /// GetHResultSeverity, GetHResultFacility and GetHResultCode. Use GetHResultSeverity to check
        /// for Success or failure. 
        /// <example>
        /// int hr = myFolder.GetAttributesOf(
        ///		itemCount, m_PIDLs, attrFlags );
        /// if ( ShellAPI.GetHResultSeverity( hr ) == 
        ///		ShellAPI.SEVERITY_SUCCESS )
        /// {
        ///		MessageBox.Show( (ShellAPI.SFGAO)attrFlags, "Attribs" );
        /// }
        /// else
        /// {
        ///	// get the error value
        ///	int hrCode = ShellAPI.GetHResultCode( hr );
        ///	string strErrMssg = null;
        ///	switch( hrCode )
        ///	{
        ///		case ShellAPI.E_FAIL:
        ///			strErrMssg = "One more file or folder objects " +
        ///				"were not found.";
        ///			break;
        ///		case ShellAPI.E_INVALIDARG:
        ///			strErrMssg = "One or more of the parameters are invalid";
        ///			break;
        ///	}
        ///	if ( strErrMssg != null )
        ///		MessageBox.Show( strErrMssg, "Error" );
        /// }
        /// </example>
        /// Return Value: This method returns S_OK on success. Otherwise, it returns a COM error
        /// value such as E_FAIL or E_INVALIDARG.
        /// </summary>
        /// <param name="cidl">
        /// Number of file objects or subfolders specified in the apidl parameter.
        /// </param>
        /// <param name="apidl">
        /// Array of PIDLs of type ITEMIDLIST that identify the file objects or subfolders
        /// for which to get attributes, relative to this parent folder.
        /// </param>
        /// <param name="rgfInOut">
        /// Pointer to an attribute mask that receives the attribute values.
        /// This value is a bitwise combination of the SFGAO enum values.
        /// </param>
        [MethodImpl( MethodImplOptions.PreserveSig )]
        int GetAttributesOf( uint cidl,
                             [MarshalAs( UnmanagedType.LPArray )] IntPtr[] apidl,
                             ref ShellAPI.SFGAO rgfInOut );

        /// <summary>
        /// Retrieves an OLE interface that can be used to carry out actions on the specified file objects or folders.
        /// Return value: error code, if any.
        /// </summary>
        /// <param name="hwndOwner">
        /// Window handle to the owner window that the client should specify if it displays
        /// a dialog box or message box.
        /// </param>
        /// <param name="cidl">
        /// Number of file objects or subfolders specified in the apidl parameter.
        /// </param>
        /// <param name="apidl">
        /// Address of an array of pointers to ITEMIDLIST structures, each of which
        /// identifies a subfolder or file relative to the parent folder.
        /// </param>
        /// <param name="riid">
        /// Identifier of the COM interface object to return.
        /// </param>
        /// <param name="rgfReserved">
        /// Reserved
        /// </param>
        /// <param name="ppv">
        /// Pointer to the requested interface.
        /// </param>
        [MethodImpl( MethodImplOptions.PreserveSig )]
        int GetUIObjectOf( IntPtr hwndOwner,
                           uint cidl,
                           [MarshalAs( UnmanagedType.LPArray )] IntPtr[] apidl,
                           ref Guid riid,
                           IntPtr rgfReserved,
                           out IntPtr ppv );

        /// <summary>
        /// Retrieves the display name for the specified file object or subfolder. 
        /// Return value: error code, if any.
        /// </summary>
        /// <param name="pidl">
        /// Address of an item identifier list that uniquely identifies the file object or
        /// subfolder relative to its parent folder.
        /// </param>
        /// <param name="uFlags">
        /// Flags used to request the type of display name to return.
        /// For a list of possible flag values, see the SHGNO enum.
        /// </param>
        /// <param name="lpName">
        /// Pointer to a STRRET structure with the display name for the specified file object or subfolder.
        /// </param>
        [MethodImpl( MethodImplOptions.PreserveSig )]
        int GetDisplayNameOf( IntPtr pidl, ShellAPI.SHGNO uFlags, IntPtr lpName );

        /// <summary>
        /// Sets the display name of a file object or subfolder, changing the item identifier in the process.
        /// Return value: error, if any
        /// </summary>
        /// <param name="hwnd">
        /// Optional window handle to be used for any dialog boxes that might be required.
        /// </param>
        /// <param name="pidl">
        /// Pointer to an ITEMIDLIST structure that uniquely identifies the file object or
        /// subfolder relative to the parent folder.
        /// </param>
        /// <param name="pszName">
        /// Pointer to a null-terminated string that contains the new display name.
        /// </param>
        /// <param name="uFlags">
        /// Flags indicating the type of name specified by the lpszName parameter.
        /// For a list of possible values, see the SHGNO enum.
        /// </param>
        /// <param name="ppidlOut">
        /// Optional parameter that can receive a pointer to an ITEMIDLIST pointer that
        /// uniquely identifies the file object or folder after its name has changed.
        /// </param>
        [MethodImpl( MethodImplOptions.PreserveSig )]
        int SetNameOf( IntPtr hwnd,
                       IntPtr pidl,
                       [MarshalAs( UnmanagedType.LPWStr )] string pszName,
                       ShellAPI.SHGNO uFlags,
                       out IntPtr ppidlOut );
    }
}
