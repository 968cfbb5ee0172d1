using System;
using System.Runtime.InteropServices;

namespace SE.Classes.COM
{
    /// <summary>
    /// Specifies that the interface is an ActiveX event source interface and identifies an associated event sink.
    /// </summary>
    [AttributeUsage(
         AttributeTargets.Interface,
         Inherited = false,
         AllowMultiple = false)]
    public sealed class ComEventsAttribute : Attribute
    {
        /// <summary>
        /// Returns a ComEventsAttribute instance for the specified interface type.
        /// </summary>
        /// <remarks>
        /// The specified Type must be an interface type.  If the specified
        /// type does not have a ComEventsAttribute directly applied, its
        /// list of implemented interfaces will be enumerated.  The first
        /// one to have a ComEventsAttribute defined will be used.
        /// </remarks>
        /// <param name="interfaceType">The interface Type for which to retrieve the ComEventsAttribute.</param>
        /// <returns>The ComEventsAttribute defined in the specified type or one of its implemented interfaces.</returns>
        public static ComEventsAttribute GetAttribute(Type interfaceType)
        {
            if (null == interfaceType)
                throw new ArgumentNullException("interfaceType");

            Type comAttrType = typeof(ComEventsAttribute);
            object[] attrs = interfaceType.GetCustomAttributes(comAttrType, false);

            if (null == attrs || 0 == attrs.Length)
            {
                Type[] ifaces = interfaceType.GetInterfaces();

                for (int i = 0; i < ifaces.Length; i++)
                {
                    interfaceType = ifaces[i];
                    attrs = interfaceType.GetCustomAttributes(comAttrType, false);

                    if (null != attrs && 0 != attrs.Length)
                    {
                        break;
                    }
                }
            }

            if (null == attrs || 0 == attrs.Length)
                return null;

            return (ComEventsAttribute)attrs[0];
        }

        /// <summary>
        /// Retrieves the GUID from the specified interface.
        /// </summary>
        /// <remarks>
        /// The specified Type must be an appropriate interface type.
        /// </remarks>
        /// <param name="interfaceType">The interface Type</param>
        /// <returns>The TypeId of the specified interface.</returns>
        private static Guid GetGuid(Type interfaceType)
        {
            if (null == interfaceType || false == interfaceType.IsInterface)
                return Guid.Empty;

            object[] attrs = interfaceType.GetCustomAttributes(typeof(GuidAttribute), false);
            if (null == attrs || 0 == attrs.Length)
                return Guid.Empty;

            GuidAttribute guidAttr = (GuidAttribute)attrs[0];
            if (null == guidAttr || null == guidAttr.Value || 0 == guidAttr.Value.Length)
                return Guid.Empty;

            try
            {
                return new Guid(guidAttr.Value);
            }
            catch (FormatException)
            {
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Retrieves the GUID from the specified string.
        /// </summary>
        /// <remarks>
        /// The specified string may refer to a raw Guid string or to a Type.
        /// If the string is not a valid Guid, the Type it names will be
        /// reflected upon for GuidAttribute instances to determine
        /// the final Guid.
        /// </remarks>
        /// <param name="guid">The string to convert.</param>
        /// <returns>A Guid instance from the specified string.</returns>
        private static Guid GetGuid(string guid)
        {
            if (null == guid || 0 == guid.Length)
                return Guid.Empty;

            try
            {
                return new Guid(guid);
            }
            catch (FormatException)
            {
                Type type = Type.GetType(guid);

                if (null != type)
                    return GetGuid(type);
            }

            return Guid.Empty;
        }

        #region Fields
        /// <summary>
        /// The Type of the specific event sink class.
        /// </summary>
        private Type _eventSinkType;

        /// <summary>
        /// The GUID that identifies the event source interface.
        /// </summary>
        private Guid _eventsGuid;
        #endregion Fields
    
        #region Constructors
        /// <summary>
        /// Initializes a new ComEventsAttribute instance.
        /// </summary>
        /// <param name="eventSinkType">
        /// The Type of the specific event sink class.
        /// </param>
        /// <param name="eventsGuid">
        /// The GUID that identifies the event source interface.
        /// </param>
        public ComEventsAttribute(Type eventSinkType, Guid eventsGuid)
        {
            _eventSinkType = eventSinkType;
            _eventsGuid = eventsGuid;
        }

        /// <summary>
        /// Initializes a new ComEventsAttribute instance.
        /// </summary>
        /// <param name="eventSinkType">
        /// The Type of the specific event sink class.
        /// </param>
        /// <param name="eventsGuid">
        /// A string containing the GUID that identifies the event source interface.
        /// </param>
        public ComEventsAttribute(Type eventSinkType, string eventsGuid)
        {
            _eventSinkType = eventSinkType;
            _eventsGuid = GetGuid(eventsGuid);
        }

        /// <summary>
        /// Initializes a new ComEventsAttribute instance.
        /// </summary>
        /// <param name="eventSinkType">
        /// A string containing the qualified name of the specific event sink class.
        /// </param>
        /// <param name="eventsGuid">
        /// A Guid that identifies the event source interface.
        /// </param>
        public ComEventsAttribute(string eventSinkType, Guid eventsGuid)
        {
            _eventSinkType = Type.GetType(eventSinkType);
            _eventsGuid = eventsGuid;
        }

        /// <summary>
        /// Initializes a new ComEventsAttribute instance.
        /// </summary>
        /// <param name="eventSinkType">
        /// A string containing the qualified name of the specific event sink class.
        /// </param>
        /// <param name="eventsGuid">
        /// A string containing the GUID that identifies the event source interface.
        /// </param>
        public ComEventsAttribute(string eventSinkType, string eventsGuid)
        {
            _eventSinkType = Type.GetType(eventSinkType);
            _eventsGuid = GetGuid(eventsGuid);
        }

        /// <summary>
        /// Initializes a new ComEventsAttribute instance.
        /// </summary>
        /// <param name="eventSinkType">
        /// The Type of the specific event sink class.
        /// </param>
        /// <param name="interfaceType">
        /// A Type from which to extract the Guid that identifies the event source interface.
        /// </param>
        public ComEventsAttribute(Type eventSinkType, Type interfaceType)
        {
            _eventSinkType = eventSinkType;
            _eventsGuid = GetGuid(interfaceType);
        }

        /// <summary>
        /// Initializes a new ComEventsAttribute instance.
        /// </summary>
        /// <param name="eventSinkType">
        /// A string containing the qualified name of the specific event sink class.
        /// </param>
        /// <param name="interfaceType">
        /// A Type from which to extract the Guid that identifies the event source interface.
        /// </param>
        public ComEventsAttribute(string eventSinkType, Type interfaceType)
        {
            _eventSinkType = Type.GetType(eventSinkType);
            _eventsGuid = GetGuid(interfaceType);
        }
        #endregion Constructors
    
        #region Properties
        /// <summary>
        /// Gets the Type of the specific event sink class.
        /// </summary>
        public Type EventSinkType
        {
            get
            { 
                return _eventSinkType;
            }
        }

        /// <summary>
        /// Gets the GUID that identifies the event source interface.
        /// </summary>
        public Guid EventsGuid
        {
            get
            { 
                return _eventsGuid;
            }
        }
        #endregion Properties
    }
}
