/*
 * Fills the list with one MsiFileInfo per usable row of the package's File table. It opens a view,
 * executes it and fetches until Fetch gives null, skipping rows the parser rejects.
 */
using System.Collections.Generic;

namespace SE.IO.Archive.MSI
{
    public class MsiFileInfos : List< MsiFileInfo >
    {
        public bool FromDatabase( MsiDatabase oDatabase )
        {
            // The list is cleared first, so a false return always leaves it empty.
            Clear();
            if ( oDatabase == null || !oDatabase.IsValid )
                return false;

            MsiView oView = oDatabase.OpenView( "SELECT * FROM `File`" );
            if ( oView == null )
                return false;

            oView.Execute();
            while ( true )
            {
                MsiRecord oRecord = oView.Fetch();
                if ( oRecord == null )
                    break;

                MsiFileInfo oInfo = new MsiFileInfo();
                if ( oInfo.FromMsiRecord( oRecord ) )
                    this.Add( oInfo );
            }
            oView.Close();

            return true;
        }
    }
}
