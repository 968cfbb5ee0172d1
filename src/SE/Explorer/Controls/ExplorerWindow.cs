using System;
using System.Windows.Forms;

namespace SE.Explorer.Controls
{
	/// <summary>
	/// Base of every window hosted as a tab by ExplorerWindows.
	/// The Tag is owned by ExplorerWindows.
	/// </summary>
	public class ExplorerWindow : UserControl
	{
		// The unique ID of this window, fixed at construction
		private string				m_strID					=	Guid.NewGuid().ToString();
		// The ID of the window that opened this one
		private string				m_strParentID			=	"";
		// The tab host of this window
		private ExplorerWindows		m_oParentContainer		=	null;

		public string ID
		{
			get { return m_strID; }
		}

		public string ParentID
		{
			get { return m_strParentID; }
			set { m_strParentID = (value == null) ? "" : value; }
		}

		public ExplorerWindows ParentContainer
		{
			get { return m_oParentContainer; }
			set { m_oParentContainer = value; }
		}

		// Mandatory windows can't be closed
		public virtual bool CanClose
		{
			get { return false; }
		}

		public virtual string WindowName
		{
			get { return GetType().Name; }
		}

		public virtual string FullPath
		{
			get { return ""; }
		}

		public virtual string TitleText
		{
			get { return ""; }
		}

		public virtual string TitleTooltip
		{
			get { return ""; }
		}

		public virtual System.Drawing.Image TitleImage
		{
			get { return null; }
		}

		// Returns false to cancel the closing
		public virtual bool Close()
		{
			return true;
		}

		public virtual bool SetFocus()
		{
			return true;
		}

		// Returns true when the key was handled
		public virtual bool ProcessKeyDown(KeyEventArgs oEventArgs)
		{
			return false;
		}

		public virtual bool OptionsLoadDefaults()
		{
			return true;
		}

		public virtual bool OptionsLoad(SE.Classes.Options oOptions)
		{
			return true;
		}

		public virtual bool OptionsSave(SE.Classes.Options oOptions)
		{
			return true;
		}
	}
}
