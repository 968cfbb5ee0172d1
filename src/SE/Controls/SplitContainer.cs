using System.Windows.Forms;

namespace SE.Controls
{
	/// <summary>
	/// A split container whose splitter position can be read and set in percent of its size.
	/// </summary>
	public class SplitContainer : System.Windows.Forms.SplitContainer
	{
		// The size the splitter divides, depending on the orientation
		private int SplitSize
		{
			get { return (Orientation == Orientation.Vertical) ? Width : Height; }
		}

		// Gets the splitter position in percent
		public double GetSplitter()
		{
			if(SplitSize <= 0)
				return 50;
			return SplitterDistance * 100.0 / SplitSize;
		}

		// Sets the splitter position in percent
		public void SetSplitter(double dPercent)
		{
			int		nDistance	=	(int)(SplitSize * dPercent / 100.0);
			if(nDistance < Panel1MinSize || nDistance > SplitSize - Panel2MinSize - SplitterWidth)
				return;
			SplitterDistance	=	nDistance;
		}

		public void BeginUpdate()
		{
			SuspendLayout();
		}

		public void EndUpdate()
		{
			ResumeLayout();
		}
	}
}
