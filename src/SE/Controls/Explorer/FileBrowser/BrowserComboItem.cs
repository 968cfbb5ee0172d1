/*
 * One entry of the folder combo box: it wraps a ShellItem together with its indent level. Text
 * gives the item's display text, while ToString returns its path.
 */
using System.Drawing;

using SE.Controls.Explorer.ShellDll;

namespace SE.Controls.Explorer.FileBrowser
{
    class BrowserComboItem
    {
        private ShellItem shellItem;
        private int indent;
        private Icon image;

        public BrowserComboItem(ShellItem shellItem, int indent)
        {
            this.shellItem = shellItem;
            this.indent = indent;
            // The icon is looked up once, by the item's ImageIndex at construction time, and
            // cached. A later change to that index is not reflected.
            this.image = ShellImageList.GetIcon(
                shellItem.ImageIndex, true);
        }

        public ShellItem ShellItem
        {
            get { return shellItem; }
        }

        public int Indent
        {
            get { return indent; }
        }

        public Icon Image
        {
            get { return image; }
        }

        public string Text
        {
            get { return ShellItem.Text; }
        }

        public override string ToString()
        {
            return ShellItem.Path;
        }
    }
}
