/*
 * Holds named groups of trimmed name/value string pairs, where both group and value names are
 * looked up case-insensitively. Add and AddFromString create a group on first use of its name and
 * then pass pairs to it, optionally skipping names the group already has. RemoveEmptyGroups then
 * prunes pairs with an empty name or value and any group left with no pairs.
 */
using System;
using System.Collections.Generic;
using System.Security;

namespace SE.IO.Info
{
    public class FileInformation
    {
        public class InfoValue
        {
            private string m_strName  = "";
            public string Name
            {
                get
                {
                    return m_strName;
                }
            }
            
            private string m_strValue = "";
            public string Value
            {
                get
                {
                    return m_strValue;
                }
            }

            /// <summary>
            /// Null arguments become empty strings, and names and values are trimmed, so " Size "
            /// is stored as "Size".
            /// </summary>
            public InfoValue( string strName, string strValue )
            {
                if ( null != strName )
                    m_strName = strName.Trim();

                if ( null != strValue )
                    m_strValue = strValue.Trim();
            }
        }

        public class InfoGroup : List< InfoValue >
        {
            private string m_strName = "";
            public string Name
            {
                get
                {
                    return m_strName;
                }
                set
                {
                    m_strName = value;
                }
            }

            public InfoGroup( string strName )
            {
                m_strName = strName;
            }

            /// <summary>
            /// The empty checks run before trimming, so a whitespace-only value gets in here as an
            /// empty string; RemoveEmptyGroups can prune it later.
            /// </summary>
            public void Add( string strName, string strValue, bool bCheckExistance )
            {
                if ( null == strName || strName.Length < 1
                    || null == strValue || strValue.Length < 1 )
                    return;

                if ( !bCheckExistance )
                {
                    base.Add( new InfoValue( strName, strValue ) );
                    return;
                }

                // With the check on, the first pair with a given trimmed name wins and later
                // duplicates are dropped, whatever their case.
                int n = FindByName( strName.Trim() );
                if ( n >= 0 )
                    return;

                base.Add( new InfoValue( strName, strValue ) );
            }

            /// <summary>
            /// Reads alternating names and values: "A;1;B;2" split on ';' gives A=1 and B=2. A
            /// trailing name without a value, as in "A;1;B", is ignored, and a null string throws
            /// into the catch so nothing is added.
            /// </summary>
            public void AddFromString( string sValues, char chSplitter, bool bCheckExistance )
            {
                try
                {
                    string[] arValues = sValues.Split( chSplitter );
                    if ( null == arValues )
                        return;

                    string sName;
                    string sValue;

                    for ( int i = 1; i < arValues.Length; i += 2 )
                    {
                        sName = arValues[ i - 1 ];
                        sValue = arValues[ i ];

                        this.Add( sName, sValue, bCheckExistance );
                    }
                }
                catch
                {
                }
            }

            /// <summary>
            /// Linear, case-insensitive search in which a null name is compared as an empty string;
            /// returns -1 when no value matches.
            /// </summary>
            public int FindByName( string strName )
            {
                if ( null == strName )
                    strName = "";

                for ( int i = 0; i < this.Count; ++i )
                    if ( String.Compare( strName, this[ i ].Name, true ) == 0 )
                        return i;

                return -1;
            }
        }

        private List< InfoGroup > m_oGroups = new List< InfoGroup >();
        public int Count
        {
            get
            {
                return m_oGroups.Count;
            }
        }

        public InfoGroup this[ int nIndex ]
        {
            get
            {
                return m_oGroups[ nIndex ];                
            }
        }

        public void Add( InfoGroup oGroup )
        {
            m_oGroups.Add( oGroup );
        }

        public void AddFromString( string sValues, char chSplitter, string sGroup, bool bCheckExistance )
        {
            try 
            {
                // Reuses a group whose name matches case-insensitively or appends a new one; n
                // then points at that group either way.
                int n = FindByName( sGroup );
                if ( n < 0 )
                {
                    InfoGroup oGroup = new InfoGroup( sGroup );

                    n = m_oGroups.Count;
                    m_oGroups.Add( oGroup );
                }

                m_oGroups[ n ].AddFromString( sValues, chSplitter, bCheckExistance );
            }
            catch
            {
            }
        }

        public void Add( string strName, string strValue, string strGroup, bool bCheckExistance )
        {
            // Same find-or-create step as AddFromString, so values for "General" and "general" end
            // up in one group.
            int n = FindByName( strGroup );
            if ( n < 0 )
            {
                InfoGroup oGroup = new InfoGroup( strGroup );

                n = m_oGroups.Count;
                m_oGroups.Add( oGroup );
            }

            m_oGroups[ n ].Add( strName, strValue, bCheckExistance );
        }

        public void Clear()
        {
            m_oGroups.Clear();
        }

        /// <summary>
        /// Walks both lists backward so that RemoveAt never shifts entries still to be visited. A
        /// value trimmed to empty is removed, and a group left with no values, or that had none, is
        /// dropped.
        /// </summary>
        public void RemoveEmptyGroups()
        {
            for ( int i = m_oGroups.Count - 1; i >= 0; --i )
            {
                for ( int j = m_oGroups[ i ].Count - 1; j >= 0; --j )
                {
                    InfoValue item = m_oGroups[ i ][ j ];

                    if ( null == item || null == item.Name || null == item.Value 
                        || item.Name.Length < 1 || item.Value.Length < 1 ) 
                        m_oGroups[ i ].RemoveAt( j );
                }

                if ( m_oGroups[ i ].Count < 1 )
                    m_oGroups.RemoveAt( i );
            }
        }

        public int FindByName( string strGroup )
        {
            if ( null == strGroup )
                strGroup = "";

            for ( int i = 0; i < m_oGroups.Count; ++i )
                if ( String.Compare( strGroup, m_oGroups[ i ].Name, true ) == 0 )
                    return i;

            return -1;
        }
    }
}
