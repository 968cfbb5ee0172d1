/*
 * Wraps an opened installer database and runs SQL-style queries on it, returning each prepared
 * query as an MsiView, or null when the call fails.
 */
using System;

namespace SE.IO.Archive.MSI
{
    public class MsiDatabase : MsiObject
    {
        public MsiDatabase( Object oObject )
            : base( oObject )
        {
        }

        public MsiView OpenView( string strQuery )
        {
            Object oObject = InvokeMethod( "OpenView", strQuery );
            if ( oObject == null )
                return null;

            return new MsiView( oObject );
        }
    }
}
