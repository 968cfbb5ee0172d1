//------------------------------------------------------------------------------
// Strongly-typed access to the program's resources (Resources.resx). The images are blank
// placeholders; the two XML strings are the default options and the default file types.
//------------------------------------------------------------------------------

namespace SE.Controls.Properties
{
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;
		private static global::System.Globalization.CultureInfo resourceCulture;

		internal Resources()
		{ }

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if(object.ReferenceEquals(resourceMan, null))
					resourceMan = new global::System.Resources.ResourceManager("SE.Controls.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		internal static global::System.Globalization.CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}


		internal static global::System.Drawing.Bitmap AlignCenter
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AlignCenter", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap AlignLeft
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AlignLeft", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap AlignRight
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AlignRight", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap Bullets
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Bullets", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap ChartType16
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ChartType16", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap CheckBox16
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CheckBox16", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap ClosePanel
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ClosePanel", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap ClosePanelBlack
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ClosePanelBlack", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap CommandPrompt16
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CommandPrompt16", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap DependsGac
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("DependsGac", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap DependsUnk
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("DependsUnk", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap FTP16
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FTP16", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap File16
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("File16", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap FileCompare
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FileCompare", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap FileManager
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FileManager", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap Folder16
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Folder16", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap Folder32
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Folder32", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap FolderCompare
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FolderCompare", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap FolderMoveRoot
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FolderMoveRoot", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap FolderMoveUp
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FolderMoveUp", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap IconQuestion
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("IconQuestion", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap Internet
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Internet", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap ItemNext
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ItemNext", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap ItemPrevious
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ItemPrevious", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap PlayerNext
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PlayerNext", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap PlayerPause
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PlayerPause", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap PlayerPlay
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PlayerPlay", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap PlayerPrev
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PlayerPrev", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap PlayerStop
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PlayerStop", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap Refresh1
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Refresh1", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap SEExplorer48
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SEExplorer48", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap Save
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Save", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap Search
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Search", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap ShowPanelBlack
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ShowPanelBlack", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap SplitterOrientation
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SplitterOrientation", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap Tasks
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Tasks", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap TasksWorking
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TasksWorking", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap ViewType
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ViewType", resourceCulture); }
		}

		internal static string DefaultOptionsXML
		{
			get { return ResourceManager.GetString("DefaultOptionsXML", resourceCulture); }
		}

		internal static string DefaultSearchPatternsXML
		{
			get { return ResourceManager.GetString("DefaultSearchPatternsXML", resourceCulture); }
		}
	}
}
