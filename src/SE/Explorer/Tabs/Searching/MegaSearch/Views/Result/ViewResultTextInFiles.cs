/*
 * Shows text-search hits in a list with one row per FoundTextInFile, giving the file name, the
 * full path, the 1-based line number and the matched text; each row's Tag keeps the hit. The
 * context menu, the Enter, F3 and F4 keys, and the SelectionChanged event all act on the selected
 * row's path, which they get from GetCurrentItem. Copy, move, delete, open and view requests are
 * handed to EventsManager.Main. The plugin menu, open and view also pass the window ID that
 * SetSearchParams stores, which is empty until that call.
 */
using System.ComponentModel; 
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.IO;

using SE.Explorer.Tabs.Searching.MegaSearch.Views.SearchForms;
using SE.Explorer.Plugins;
using SE.Explorer.Handlers;
using SE.IO;
using SE.IO.Items;
using SE.IO.Icons;
using SE.Controls.Lists;
using SE.Controls.Strips;

namespace SE.Explorer.Tabs.Searching.MegaSearch.Views.Result
{
    public partial class ViewResultTextInFiles : UserControl
    {
        /// <summary>
        /// Explicit accessors store handlers in m_oSelectionChanged; listView1_SelectedIndexChanged
        /// invokes it with a packed string as sender and null event args.
        /// </summary>
        public event EventHandler SelectionChanged
        {
            add
            {
                m_oSelectionChanged += value;
            }
            remove
            {
                m_oSelectionChanged -= value;
            }
        }

        /// <summary>
        /// Reports true when either the control or its list holds focus; assigning any value moves
        /// focus to the list.
        /// </summary>
        public bool IsFocused
        {
            get
            {
                return Focused || listView1.Focused;
            }
            set
            {
                listView1.Select();
                listView1.Focus();
            }
        }
        
        private EventHandler m_oSelectionChanged = null;


        private string m_sWindowID = "";


        public ViewResultTextInFiles() 
        {
            InitializeComponent();

            // Uses the shared 16-pixel icon list, so the ImageIndex that AddItem sets from
            // FindByPath points into this list.
            listView1.SmallImageList    = SE.IO.Icons.List.Main.List16;
            listView1.SelectedIndexChanged += new EventHandler( listView1_SelectedIndexChanged );
            
            contextMenuAction.Opening                   += new CancelEventHandler( contextMenuAction_Opening );
            contextMenuActionOpen.Click                 += new EventHandler( contextMenuActionOpen_Click );
            contextMenuFileCopy.Click                   += new EventHandler( contextMenuFileCopy_Click );
            contextMenuFileMove.Click                   += new EventHandler( contextMenuFileMove_Click );
            contextMenuFileDelete.Click                 += new EventHandler( contextMenuFileDelete_Click );
        }
        /// <summary>
        /// Rebuilds the View submenu from plugins for the selected path, which is empty when
        /// nothing is selected, and hides View when no entries result. Exceptions are swallowed so
        /// the menu still opens.
        /// </summary>
        private void contextMenuAction_Opening( object sender, CancelEventArgs e )
        {
            try 
            { 
                string sCurrentPath = GetCurrentItem();

                PluginsMenu.CreatePluginsMenu( m_sWindowID, contextMenuActionView.DropDownItems, sCurrentPath );
                
                contextMenuActionView.Visible = (contextMenuActionView.DropDownItems.Count > 0);
            }
            catch { }
        }

        private void contextMenuActionOpen_Click( object sender, EventArgs e )
        {
            string sCurrentPath = GetCurrentItem();
            if ( sCurrentPath.Length < 1 )
                return;
            
            // Converts the path with SE.IO.Common.AppendPath and asks EventsManager.Main to select
            // that item in the window identified by m_sWindowID.
            ItemBase oItem = SE.IO.Common.AppendPath( sCurrentPath );
            EventsManager.Main.SelectItem( m_sWindowID, oItem, true );
        }

        private void contextMenuFileCopy_Click( object sender, EventArgs e )
        {
            string sCurrentPath = GetCurrentItem();
            if ( sCurrentPath.Length < 1 )
                return;

            // The file operations take a list of paths, so the single selected path is wrapped in
            // a one-element list.
            List< string > arFiles = new List<string>();
            arFiles.Add( sCurrentPath );

            EventsManager.Main.FilesCopy( arFiles, "" );
        }

        private void contextMenuFileMove_Click( object sender, EventArgs e )
        {
            string sCurrentPath = GetCurrentItem();
            if ( sCurrentPath.Length < 1 )
                return;

            List< string > arFiles = new List< string >();
            arFiles.Add( sCurrentPath );

            EventsManager.Main.FilesMove( arFiles, "" );
        }

        private void contextMenuFileDelete_Click( object sender, EventArgs e )
        {
            string sCurrentPath = GetCurrentItem();
            if ( sCurrentPath.Length < 1 )
                return;

            List<string> arFiles = new List<string>();
            arFiles.Add( sCurrentPath );

            EventsManager.Main.FilesDelete( arFiles, true );
        }

        /// <summary>
        /// Nothing is raised when there are no subscribers or no selection. Otherwise the sender is
        /// "total|position|path": with 5 rows and the second one selected, it is "5|2|" followed by
        /// that row's path.
        /// </summary>
        private void listView1_SelectedIndexChanged( object sender, EventArgs e )
        {
            if ( null == m_oSelectionChanged )
                return;
            if ( listView1.SelectedItems.Count < 1 ) 
                return;

            string sTotalItems = listView1.Items.Count.ToString();
            string sSelectedItemIndex = ( 1 + listView1.SelectedItems[ 0 ].Index ).ToString();
            string sCurrentPath = GetCurrentItem();
            m_oSelectionChanged.Invoke( sTotalItems + "|" + sSelectedItemIndex + "|" + sCurrentPath, null );
        }

        public void SetSearchParams( string sWindowID )
        {
            m_sWindowID = sWindowID;
        }


        /// <summary>
        /// BeginUpdate and EndUpdate keep the list from repainting while it is being emptied.
        /// </summary>
        public void Clear()
        {
            listView1.BeginUpdate();
            listView1.Items.Clear();
            listView1.EndUpdate();
        }

        /// <summary>
        /// Returns false only for an empty input list. A row that AddItem fails to add is skipped
        /// silently, and the method still returns true.
        /// </summary>
        public bool AddItems( List<FormSearchTextInFiles.FoundTextInFile> arItems )
        {
            if ( arItems.Count < 1 )
                return false;

            this.listView1.BeginUpdate();

            for ( int i = 0; i < arItems.Count; ++i )
                AddItem( arItems[ i ] );

            // The Line and Text columns are sized to their content once, after all rows are in,
            // rather than once per row.
            listView1.AutoResizeColumn( 2, ColumnHeaderAutoResizeStyle.ColumnContent );
            listView1.AutoResizeColumn( 3, ColumnHeaderAutoResizeStyle.ColumnContent );

            listView1.EndUpdate();

            return true;
        }

        /// <summary>
        /// Returns false for a null hit or if building the row throws; on success, the row's Tag
        /// keeps the hit for GetCurrentItem and GetAllItems.
        /// </summary>
        public bool AddItem( FormSearchTextInFiles.FoundTextInFile oItem )
        {
            if ( null == oItem )
                return false;            

            try
            {
                ListViewItem item = new ListViewItem();

                String sName = Path.GetFileName( oItem.FilePath );
                // Path.GetFileName gives an empty string for a path ending in a separator, so the
                // full path is shown instead.
                if ( sName.Length < 1 )
                    sName = oItem.FilePath;
                item.Text = sName;

                item.SubItems.Add( oItem.FilePath );

                // LineIndex is zero-based, so 0 is shown as "1"; a negative index leaves the cell
                // blank.
                item.SubItems.Add( oItem.LineIndex >= 0 ? ( oItem.LineIndex + 1 ).ToString() : "" );

                // Null characters are turned into spaces before trimming so the cell shows
                // readable text.
                item.SubItems.Add( oItem.Line.Replace( '\0', ' ' ).Trim() );
                
                item.Tag = oItem;
                item.ImageIndex = SE.IO.Icons.List.Main.FindByPath( oItem.FilePath );                

                listView1.Items.Add( item );

                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Returns an empty string when nothing is selected or the Tag is not a hit, and every
        /// caller checks Length before acting.
        /// </summary>
        public string GetCurrentItem()
        {
            if ( null == listView1.SelectedItems || listView1.SelectedItems.Count < 1 )
                return "";

            if ( null == listView1.SelectedItems[ 0 ].Tag )
                return "";
            if ( !( listView1.SelectedItems[ 0 ].Tag is FormSearchTextInFiles.FoundTextInFile ) )
                return "";

            return ( ( FormSearchTextInFiles.FoundTextInFile ) listView1.SelectedItems[ 0 ].Tag ).FilePath;
        }

        /// <summary>
        /// Collapses only consecutive case-insensitive repeats of a path, so rows for paths a, a,
        /// b, a give a, b, a. The exact GetType check skips tags of a derived type.
        /// </summary>
        public List< string > GetAllItems()
        {
            List< string > arItems = new List<string>();
            string sPrevPath = "";
            string sCurrentPath = "";

            for ( int i = 0; i < this.listView1.Items.Count; ++i )
            {
                if ( null == listView1.Items[ i ].Tag 
                    || listView1.Items[ i ].Tag.GetType() != typeof( FormSearchTextInFiles.FoundTextInFile ) )
                    continue;

                sCurrentPath = ( listView1.Items[ i ].Tag as FormSearchTextInFiles.FoundTextInFile ).FilePath;
                if ( string.Compare( sCurrentPath, sPrevPath, true ) == 0 )
                    continue;

                arItems.Add( sCurrentPath );
                sPrevPath = sCurrentPath;
            }

            return arItems;
        }

        public bool ProcessKeyDown( KeyEventArgs oEventArgs )
        {
            // Enter with no modifiers runs the same code as the Open menu item.
            if ( oEventArgs.Modifiers == Keys.None
                && oEventArgs.KeyCode == Keys.Return )
            {
                oEventArgs.Handled = true;
                contextMenuActionOpen_Click( this, null );
                return true;
            }
            
            // Because && binds tighter than ||, this matches F3 or F4 with no modifiers. The key
            // counts as handled and true is returned even when no row is selected.
            if ( oEventArgs.Modifiers == Keys.None
                && oEventArgs.KeyCode == Keys.F3
                || oEventArgs.Modifiers == Keys.None
                && oEventArgs.KeyCode == Keys.F4 )
            {
                oEventArgs.Handled = true;

                string sPath = GetCurrentItem();
                if ( sPath.Length > 0 )
                    EventsManager.Main.ShowView( m_sWindowID, sPath, "" );

                return true;
            }

            return false;
        }
    }
}
