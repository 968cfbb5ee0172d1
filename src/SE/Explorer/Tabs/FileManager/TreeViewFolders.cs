/*
 * Folder tree control that can draw a 16x16 icon beside each node and swallows letter and digit
 * keys. ShowIcons swaps in an empty 16x16 image list or removes it. OnDrawNode paints the icon of
 * the ItemBase held in each node's Tag. The owner forwards key-down events to ExecuteKeyDown.
 */
using SE.IO.Items;

namespace SE.Explorer.Tabs.FileManager
{
    public class TreeViewFolders : System.Windows.Forms.TreeView
    {
        public bool ShowIcons
        {
            get { return m_bShowIcons; }
            set
            {
                m_bShowIcons = value;
                if (m_bShowIcons)
                {
                    // The old list is disposed only after the new one is assigned, so the tree
                    // never holds a disposed list; the new list stays empty, since the icons
                    // themselves are drawn in OnDrawNode.
                    System.Windows.Forms.ImageList oldList = ImageList;
                    ImageList = new System.Windows.Forms.ImageList();
                    ImageList.ImageSize = new System.Drawing.Size(16, 16);
                    if (oldList != null) oldList.Dispose();
                }
                else
                {
                    System.Windows.Forms.ImageList oldList = ImageList;
                    ImageList = null;
                    if (oldList != null) oldList.Dispose();
                }
            }
        }
        private bool m_bShowIcons = false;

        public TreeViewFolders()
        {
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw,         true);
            this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnDrawNode(System.Windows.Forms.DrawTreeNodeEventArgs e)
        {
            base.OnDrawNode(e);
            if (e.Node == null) return;
            if (e.Node.Tag == null) return;
            if (e.Bounds.Width < 1 || e.Bounds.Height < 1) return;
            ItemBase item = e.Node.Tag as ItemBase;
            if (item == null) return;

            // The icon sits at the node's indent plus 5 pixels: level 2 with Indent 19 draws at x
            // = 43, on the node's top edge.
            if (m_bShowIcons && item.Images.Image16 != null) e.Graphics.DrawImage(item.Images.Image16, e.Node.Level * this.Indent + 5, e.Bounds.Top);
            e.DrawDefault = true;

        }

        public bool ExecuteKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // Letters A to Z, top-row digits and numpad digits are marked handled, their key press
            // is suppressed and true is returned; any other key returns false and is left to the
            // caller.
            if ((e.KeyCode >= System.Windows.Forms.Keys.A && e.KeyCode <= System.Windows.Forms.Keys.Z) ||
                (e.KeyCode >= System.Windows.Forms.Keys.D0 && e.KeyCode <= System.Windows.Forms.Keys.D9) ||
                (e.KeyCode >= System.Windows.Forms.Keys.NumPad0 && e.KeyCode <= System.Windows.Forms.Keys.NumPad9))
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                return true;
            }
            return false;
        }
    }
}
