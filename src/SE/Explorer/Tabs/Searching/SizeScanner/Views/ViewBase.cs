using System;
using System.IO;
using System.Windows.Forms;

using SE.Controls.Strips;

namespace SE.Explorer.Tabs.Searching.SizeScanner.Views
{
    /// <summary>
    /// Base of the size scanner views, hosted by the SizeScanner window.
    /// </summary>
    public class ViewBase : UserControl
    {
        /// <summary>
        /// Raised with the status text ("left|right") as sender.
        /// </summary>
        public event EventHandler StatusChanged = null;

        protected string m_sWindowID = "";

        /// <summary>
        /// ID of the window hosting the view.
        /// </summary>
        public string WindowID
        {
            get { return m_sWindowID; }
            set { m_sWindowID = value; }
        }

        public virtual ToolStripCustom GetToolStrip()
        {
            return null;
        }

        public virtual bool ViewClear()
        {
            return false;
        }

        public virtual bool ViewUpdate(string sPathFolderRoot, bool bScanHidden, bool bScanSystem)
        {
            return false;
        }

        public virtual bool ProcessKeyDown(KeyEventArgs oEventArgs)
        {
            return false;
        }

        protected void OnStatusChange(string sStatus)
        {
            if (null != StatusChanged)
                StatusChanged(sStatus, null);
        }

        protected string FileSizeToLongString(long nSize, bool bBytesShort, bool bShowBytes)
        {
            return SE.Classes.Common.FileSizeToLongString(nSize, bBytesShort, bShowBytes);
        }

        /// <summary>
        /// Size of the disk that holds the path, 0 when unknown.
        /// </summary>
        protected double GetTotalSize(string sPath)
        {
            try
            {
                return new DriveInfo(Path.GetPathRoot(Path.GetFullPath(sPath))).TotalSize;
            }
            catch { }
            return 0;
        }
    }
}
