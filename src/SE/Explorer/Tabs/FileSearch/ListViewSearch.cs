/*
 * A list view that double-buffers its painting and redraws fully on resize to avoid flicker.
 */
using System.Windows.Forms;

namespace SE.Explorer.Tabs.FileSearch
{
	public class ListViewSearch : ListView
	{
		public ListViewSearch() 
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
		}
	}
}
