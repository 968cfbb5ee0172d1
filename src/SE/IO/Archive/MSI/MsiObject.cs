/*
 * Wraps one COM automation object and its runtime type, and calls that object's methods and
 * properties by name through late binding. Every call goes through one private Invoke, which
 * returns null when the wrapper is empty or the call throws. Subclasses treat null as failure and
 * otherwise wrap the returned object in a new wrapper. Destroy, called directly or by the
 * finalizer, releases the COM reference and empties the wrapper.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace SE.IO.Archive.MSI
{
    public class MsiObject
    {
        protected Type m_oType   = null;
        protected Object m_oObject = null;

        /// <summary>
        /// Both fields must be set; Invoke refuses to call anything otherwise.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return ( m_oType != null && m_oObject != null );
            }
        }

        public Object Object
        {
            get
            {
                return m_oObject;
            }
            // Setting null clears the type as well, so IsValid stays false until a live object is
            // assigned.
            set
            {
                m_oObject = value;
                if ( m_oObject != null )
                    m_oType = m_oObject.GetType();
                else
                    m_oType = null;
            }
        }

        public MsiObject()
        {
        }

        public MsiObject( Object oObject )
        {
            Object = oObject;
        }

        /// <summary>
        /// Because Destroy nulls the field, this finalizer releases nothing more after an explicit
        /// Destroy.
        /// </summary>
        ~MsiObject()
        {
            Destroy();
        }

        public void Destroy()
        {
            if ( m_oObject != null )
            {
                Marshal.ReleaseComObject( m_oObject );
                m_oObject = null;
            }
            m_oType = null;
        }

        /// <summary>
        /// A false IsValid and any exception from InvokeMember both give null, so callers cannot
        /// tell a failed call from a member that returned null.
        /// </summary>
        private Object Invoke( string strName, BindingFlags oFlags, Object[] arrParams )
        {
            if ( !IsValid )
                return null;

            try
            {
                return m_oType.InvokeMember( strName, oFlags, null, m_oObject, arrParams );
            }
            catch
            {
            }

            return null;
        }

        public object InvokeMethod( string strName, Object[] arrParams )
        {
            return Invoke( strName, BindingFlags.InvokeMethod, arrParams );
        }

        public object InvokeMethod( string strName )
        {
            return InvokeMethod( strName, new Object[0] );
        }

        public object InvokeMethod( string strName, Object oValue1 )
        {
            return InvokeMethod( strName, new Object[1] { oValue1 } );
        }

        public object InvokeMethod( string strName, Object oValue1, Object oValue2 )
        {
            return InvokeMethod( strName, new Object[2] { oValue1, oValue2 } );
        }

        public object InvokeMethod( string strName, Object oValue1, Object oValue2, Object oValue3 )
        {
            return InvokeMethod( strName, new Object[3] { oValue1, oValue2, oValue3 } );
        }

        public object InvokeProperty( string strName, Object[] arrParams )
        {
            return Invoke( strName, BindingFlags.GetProperty, arrParams );
        }

        public object InvokeProperty( string strName )
        {
            return InvokeProperty( strName, new Object[0] );
        }

        public object InvokeProperty( string strName, Object oValue1 )
        {
            return InvokeProperty( strName, new Object[1] { oValue1 } );
        }
    }
}
