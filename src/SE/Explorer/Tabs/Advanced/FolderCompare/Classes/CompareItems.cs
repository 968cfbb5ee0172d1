/*
 * Holds pairs of paths, with a flag marking folder entries, in a list type that adds an Add
 * overload taking the three values directly.
 */
using System.Collections.Generic;

namespace SE.Explorer.Tabs.Advanced.FolderCompare.Classes
{
    public class CompareItem
    {
        public bool     IsFolder        = false;
        public string   Path1           = "";
        public string   Path2           = "";

        public CompareItem( bool bIsFolder, string sPath1, string sPath2 )
        {
            IsFolder        = bIsFolder;
            Path1           = sPath1;
            Path2           = sPath2;
        }
    }

    public class CompareItems : List< CompareItem >
    {
        /// <summary>
        /// Builds the CompareItem from the three values and appends it through the inherited List
        /// Add.
        /// </summary>
        public void Add( bool bIsFolder, string sPath1, string sPath2 )
        {
            Add( new CompareItem( bIsFolder, sPath1, sPath2 ) );
        }
    }
}
