using System.IO;
using SE.Explorer.Controls;

namespace SE.Explorer.Tabs.View
{
	/// <summary>
	/// Base of the viewer windows: shows one file, titled with its name.
	/// </summary>
	public class ExplorerWindowFileViewBase : ExplorerWindow
	{
		// The file name shown as the title
		protected string	m_strViewName		=	"";
		// The full path of the viewed file
		protected string	m_strViewFullName	=	"";

		public virtual bool Open(string strFullName)
		{
			m_strViewFullName	=	strFullName;
			m_strViewName		=	Path.GetFileName(strFullName);
			return true;
		}

		public override bool CanClose
		{
			get { return true; }
		}

		public override string WindowName
		{
			get { return "View"; }
		}

		public override string FullPath
		{
			get { return m_strViewFullName; }
		}

		public override string TitleText
		{
			get { return m_strViewName; }
		}

		public override string TitleTooltip
		{
			get { return m_strViewFullName; }
		}
	}
}
