/*
 * Creates the system's Windows Installer automation object from its ProgID and opens package
 * databases through it, handing each one on in an MsiDatabase wrapper.
 */
using System;

namespace SE.IO.Archive.MSI
{
    public class MsiInstaller : MsiObject
    {
        public MsiInstaller()
        {
            try
            {
                m_oType = Type.GetTypeFromProgID( "WindowsInstaller.Installer" );
                if ( m_oType != null )
                {
                    m_oObject = Activator.CreateInstance( m_oType );
                    if ( m_oObject != null )
                        return;
                }
            }
            catch
            {
            }

            // Any failure, whether the ProgID is unknown or creation throws, leaves both fields
            // null, so IsValid is false and every later call returns null.
            m_oType   = null;
            m_oObject = null;
        }

        public MsiDatabase OpenDatabase( string strFullName, int nType )
        {
            Object oObject = InvokeMethod( "OpenDatabase", strFullName, nType );
            if ( oObject == null )
                return null;

            return new MsiDatabase( oObject );
        }
    }
}
