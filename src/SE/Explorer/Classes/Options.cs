using System;
using System.Xml;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SE.Classes;
using SE.Classes.Structures;
using SE.Controls.Properties;

namespace SE.Explorer.Classes
{
	public class Options : SE.Classes.Options
	{
		/// <summary>
		/// Built with the defaults from CreateNew before Main can first be read.
		/// </summary>
		[Browsable(false)]
		private static Options m_oGlobalOptions = new Options();

		public static Options Main
		{
			get { return m_oGlobalOptions;}
		}

		public Options()
		{
			CreateNew();
		}

		/// <summary>
		/// Replaces the document with the defaults held as a resource and sets the working node to
		/// its first child. A load failure is swallowed, leaving a new document with whatever
		/// LoadXml managed and m_oNode unchanged.
		/// </summary>
		protected override void CreateNew()
		{
			try
			{
				m_oDocument = new XmlDocument();
				m_oDocument.LoadXml(Resources.DefaultOptionsXML);
				m_oNode = m_oDocument.FirstChild;
			}
			catch{}
		}


		/// <summary>
		/// Each queue is constructed with 20; the queues stay independent of the XML until the load
		/// and save hooks copy them.
		/// </summary>
		StringQueue m_oCacheSearchFiles = new StringQueue(20);
		StringQueue m_oCacheSearchText = new StringQueue(20);
		PathsQueue m_oCacheLastFolders = new PathsQueue(20);


		/// <summary>
		/// The base hook runs first so the loaded document is in place before its sub-sections are
		/// read; a missing section leaves that queue's current contents untouched.
		/// </summary>
		protected override void OnAfterLoad()
		{
			base.OnAfterLoad ();

			SE.Classes.Options oOptions;

			oOptions = GetOptions("SearchFiles-Cache");
			if(null != oOptions)	m_oCacheSearchFiles.FromOptions(oOptions);

			oOptions = GetOptions("SearchText-Cache");
			if(null != oOptions)	m_oCacheSearchText.FromOptions(oOptions);

			oOptions = GetOptions("FoldersHistory-Cache");
			if(null != oOptions)	m_oCacheLastFolders.FromOptions(oOptions);
		}

		/// <summary>
		/// Copies queue contents into their sections so they are part of what gets saved; if a
		/// section is missing, that queue is simply not written.
		/// </summary>
		protected override void OnBeforeSave()
		{
			base.OnBeforeSave ();

			SE.Classes.Options oOptions;

			oOptions = GetOptions("SearchFiles-Cache");
			if(null != oOptions)	m_oCacheSearchFiles.ToOptions(oOptions);

			oOptions = GetOptions("SearchText-Cache");
			if(null != oOptions)	m_oCacheSearchText.ToOptions(oOptions);

			oOptions = GetOptions("FoldersHistory-Cache");
			if(null != oOptions)	m_oCacheLastFolders.ToOptions(oOptions);
		}

		public bool ApplicationOnlyOneInstance
		{
			get{ return GetValueBool("Application-OnlyOneInstance", false);} 
			set{ SetValueBool("Application-OnlyOneInstance", value);} 
		}

		public int FormMainShowInTaskbar
		{
			get{ return GetValueInt("FormMain-ShowInTaskbar", 0);} 
			set{ SetValueInt("FormMain-ShowInTaskbar", value);}
		}

		public bool FormMainAlwaysOnTop
		{
			get{ return GetValueBool("FormMain-AlwaysOnTop", false);} 
			set{ SetValueBool("FormMain-AlwaysOnTop", value);} 
		}

		public bool FormMainEnableDock
		{
			get{ return GetValueBool("FormMain-EnableDock", true);} 
			set{ SetValueBool("FormMain-EnableDock", value);} 
		}


		public int FormMainWindowState
		{
			get{ return GetValueInt("FormMain-WindowState", 0);} 
			set{ SetValueInt("FormMain-WindowState", value);}
		}

		public double FormMainBoundsCenterX
		{
			// Returns -10000 when the key is unset, as do the other three bounds properties.
			get{ return GetValueDouble("FormMain-Bounds-CenterX", -10000);} 
			set{ SetValueDouble("FormMain-Bounds-CenterX", value);}
		}

		public double FormMainBoundsCenterY
		{
			get{ return GetValueDouble("FormMain-Bounds-CenterY", -10000);} 
			set{ SetValueDouble("FormMain-Bounds-CenterY", value);}
		}

		public int FormMainBoundsWidth
		{
			get{ return GetValueInt("FormMain-Bounds-Width", -10000);} 
			set{ SetValueInt("FormMain-Bounds-Width", value);}
		}

		public int FormMainBoundsHeight
		{
			get{ return GetValueInt("FormMain-Bounds-Height", -10000);} 
			set{ SetValueInt("FormMain-Bounds-Height", value);}
		}

		public bool FileOperationsInBackground
		{
			get{ return GetValueBool("FileOperations-WorkInBackground", true);} 
			set{ SetValueBool("FileOperations-WorkInBackground", value);}
		}

		/// <summary>
		/// Creates a new Font on every read from the stored name, point size and style bits; with
		/// nothing stored this gives 8-point "Lucida Console" in the regular style. The setter
		/// stores SizeInPoints, so a font measured in other units is read back at the same point
		/// size.
		/// </summary>
		public Font TextViewFont
		{
			get
			{ 
				string s = GetValue("TextView-Font-Name", "Lucida Console");
				double d = GetValueDouble("TextView-Font-Size", 8);
				int n = GetValueInt("TextView-Font-Style", 0);
				return new Font(s, (float)d, (FontStyle)n, GraphicsUnit.Point);
			} 
			set
			{ 
				SetValue("TextView-Font-Name", value.Name);
				SetValueDouble("TextView-Font-Size", value.SizeInPoints);
				SetValueInt("TextView-Font-Style", (int)value.Style);
			}
		}

		public bool TextViewWordWrap
		{
			get{ return GetValueBool("TextView-WordWrap", false);} 
			set{ SetValueBool("TextView-WordWrap", value);} 
		}

		public string SearchTextLastSearch
		{
			get{ return GetValue("SearchText-LastSearch", "");} 
			set{ SetValue("SearchText-LastSearch", value);}
		}

		public bool UpdatesAutoCheck
		{
			get{ return GetValueBool("Updates-AutoCheck", true);} 
			set{ SetValueBool("Updates-AutoCheck", value);}
		}

		public long UpdatesLastTime
		{
			get{ return GetValueLong("Updates-LastTime", 0);} 
			set{ SetValueLong("Updates-LastTime", value);}
		}

		public int InterfaceButtonsStyle
		{
			get{ return GetValueInt("Interface-ButtonsStyle", 3);} 
			set{ SetValueInt("Interface-ButtonsStyle", value);}
		}

		public int InterfaceButtonsColors
		{
			get{ return GetValueInt("Interface-ButtonsColors", 1);} 
			set{ SetValueInt("Interface-ButtonsColors", value);}
		}

		public bool FileManagerFoldersBold
		{
			get{ return GetValueBool("FileManager-FoldersBold", false);} 
			set{ SetValueBool("FileManager-FoldersBold", value);}
		}

		public int FileManagerTitleType
		{
			get{ return GetValueInt("FileManager-TitleType", 0);} 
			set{ SetValueInt("FileManager-TitleType", value);}
		}

		public bool FileManagerNavigationShortPaths
		{
			get{ return GetValueBool("FileManager-Navigation-ShortPaths", true);} 
			set{ SetValueBool("FileManager-Navigation-ShortPaths", value);}
		}

		/// <summary>
		/// Not stored; it is derived from the current system text color on each read, so it has no
		/// setter.
		/// </summary>
		public Color ColorFilesNormal
		{get{ return SE.Classes.Common.ColorDelta( SystemColors.ControlText, 40); }}

		public Color ColorFilesSelected
		{
			// Kept as its ARGB integer; the default 0 gives a fully transparent black.
			get{ return Color.FromArgb(GetValueInt("PanelFiles-ColorFilesSelected", 0));} 
			set{ SetValueInt("PanelFiles-ColorFilesSelected", value.ToArgb());}
		}

		public Color ColorFoldersNormal
		{get{ return SystemColors.ControlText; }}

		public Color ColorFoldersSelected
		{
			get{ return Color.FromArgb(GetValueInt("PanelFiles-FoldersSelected", 0));} 
			set{ SetValueInt("PanelFiles-FoldersSelected", value.ToArgb());}
		}

		public int FileTasksTitleType
		{
			get{ return GetValueInt("FileTasks-TitleType", 0);} 
			set{ SetValueInt("FileTasks-TitleType", value);}
		}

		public int CommandPromptColorScheme
		{
			get{ return GetValueInt("CommandPrompt-ColorScheme", 1);} 
			set{ SetValueInt("CommandPrompt-ColorScheme", value);}
		}

		public bool CommandPromptWordWrap
		{
			get{ return GetValueBool("CommandPrompt-WordWrap", true);} 
			set{ SetValueBool("CommandPrompt-WordWrap", value);}
		}

		public string CommandPromptFontName
		{
			get{ return GetValue("CommandPrompt-FontName", "Lucida Console");} 
			set{ SetValue("CommandPrompt-FontName", value);}
		}

		/// <summary>
		/// Kept as a string, unlike the numeric TextView size; the default is "8".
		/// </summary>
		public string CommandPromptFontSize
		{
			get{ return GetValue("CommandPrompt-FontSize", "8");} 
			set{ SetValue("CommandPrompt-FontSize", value);}
		}

		public bool CommandPromptFontBold
		{
			get{ return GetValueBool("CommandPrompt-FontBold", false);} 
			set{ SetValueBool("CommandPrompt-FontBold", value);} 
		}

		public bool TipsShowAtStartup
		{
			get{ return GetValueBool("Tips-ShowAtStartup", true);} 
			set{ SetValueBool("Tips-ShowAtStartup", value);} 
		}

		public int TipsLastIndex
		{
			get{ return GetValueInt("Tips-LastIndex", 0);} 
			set{ SetValueInt("Tips-LastIndex", value);} 
		}

		public int TipsLastVersion
		{
			get{ return GetValueInt("Tips-LastVersion", 1);} 
			set{ SetValueInt("Tips-LastVersion", value);} 
		}


		/// <summary>
		/// Returns the live queue object, so edits made through it are what OnBeforeSave later
		/// writes to the document.
		/// </summary>
		public StringQueue CacheSearchFiles
		{get{ return m_oCacheSearchFiles;}}

		public StringQueue CacheSearchText
		{get{ return m_oCacheSearchText;}}

		public PathsQueue CacheLastFolders
		{get{ return m_oCacheLastFolders;}}
	}
}
