/*
 * Reads fields of one fetched row by 1-based column index and turns failed calls into defaults: an
 * empty string for StringData, null for ReadStream and 0 for DataSize.
 */
using System;

namespace SE.IO.Archive.MSI
{
    public class MsiRecord : MsiObject
    {
        public MsiRecord( Object oObject )
            : base( oObject )
        {
        }

        public string StringData( int nIndex )
        {
            Object oObject = InvokeProperty( "StringData", nIndex );
            // An empty string also stands for a failed call, so callers cannot tell it from an
            // empty field.
            if ( oObject == null )
                return "";

            return (string)oObject;
        }

        public string ReadStream( int nIndex, int nRequestedBufferSize )
        {
            Object oObject = InvokeMethod( "ReadStream", nIndex, nRequestedBufferSize, 1 );
            if ( oObject == null )
                return null;

            return (string)oObject;
        }

        public int DataSize( int nIndex )
        {
            Object oObject = InvokeProperty( "DataSize", nIndex );
            if ( oObject == null )
                return 0;

            return (int)oObject;
        }
    }
}
