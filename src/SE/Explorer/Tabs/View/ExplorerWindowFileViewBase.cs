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
			// a drive's root has no file name: its path is the title
			if(m_strViewName.Length < 1)
				m_strViewName	=	strFullName;
			return true;
		}

		// A restored tab opens its file again
		public override bool OptionsLoad(SE.Classes.Options oOptions)
		{
			base.OptionsLoad(oOptions);
			string	strFullName	=	oOptions.GetValue("FullPath", "");
			return strFullName.Length < 1 || Open(strFullName);
		}

		public override bool OptionsSave(SE.Classes.Options oOptions)
		{
			base.OptionsSave(oOptions);
			oOptions.SetValue("FullPath", m_strViewFullName);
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
