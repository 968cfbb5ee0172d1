/*
 * Wraps a query view; Execute must run before Fetch, which gives one MsiRecord per row and null
 * once the rows run out or the call fails.
 */
using System;

namespace SE.IO.Archive.MSI
{
    public class MsiView : MsiObject
    {
        public MsiView( Object oObject )
            : base( oObject )
        {
        }

        /// <summary>
        /// Destroy runs after Close, so the view cannot be used afterwards.
        /// </summary>
        public void Close()
        {
            InvokeMethod( "Close" );
            Destroy();
        }

        public void Execute()
        {
            base.InvokeMethod( "Execute", null );
        }

        public MsiRecord Fetch()
        {
            Object oObject = InvokeMethod( "Fetch" );
            if ( oObject == null )
                return null;

            return new MsiRecord( oObject );
        }
    }
}
