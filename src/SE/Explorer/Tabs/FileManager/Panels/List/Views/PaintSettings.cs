/*
 * Holds the colours, brushes, pen and size unit used to draw file and folder lists. OptionsLoad
 * copies the colours and size unit from the options, then Clear and Create rebuild every drawing
 * object from them and from the base control's colours. Until that first call every brush is null
 * and IsValid is false.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace SE.Explorer.Tabs.FileManager.Panels.List.Views
{
	public class PaintSettings
	{
		//Colors

		private Brush m_oBrushFile;
		private Brush m_oBrushFileSelected;
		private Brush m_oBrushFileSelectedTransparent;

		private Brush m_oBrushFolder;
		private Brush m_oBrushFolderSelected;
		private Brush m_oBrushFolderSelectedTransparent;

		private Brush m_oBrushItemHighlight;
		private Brush m_oBrushItemInactive;
		private Brush m_oBrushItemHighlightText;
		private Brush m_oBrushItem;
		private Brush m_oBrushItemText;
		private Pen m_oPenItemFocused;

		private Color m_oColorFile = Color.Gray;
		private Color m_oColorFileSelected = Color.Violet;
		private Color m_oColorFolder = Color.Black;
		private Color m_oColorFolderSelected = Color.Violet;

		/// <summary>
		/// Kb is kept until OptionsLoad replaces it with the stored option.
		/// </summary>
		private SE.IO.SizeTypes m_eSizeType = SE.IO.SizeTypes.Kb;

		public bool IsValid
		{
			get
			{
				// Only the file brush is tested, because Clear followed by Create always rebuilds
				// every brush together, so one non-null brush means the rest exist.
				return null != m_oBrushFile;
			}
		}

		public Brush BrushFile
		{
			get
			{
				return m_oBrushFile;
			}
		}
		
		public Brush BrushFileSelected
		{
			get
			{
				return m_oBrushFileSelected;
			}
		}

		public Brush BrushFileSelectedTransparent
		{
			get
			{
				return m_oBrushFileSelectedTransparent;
			}
		}



		public Brush BrushFolder
		{
			get
			{
				return m_oBrushFolder;
			}
		}

		public Brush BrushFolderSelected
		{
			get
			{
				return m_oBrushFolderSelected;
			}
		}

		public Brush BrushFolderSelectedTransparent
		{
			get
			{
				return m_oBrushFolderSelectedTransparent;
			}
		}



		public Brush BrushItemHighlight
		{
			get
			{
				return m_oBrushItemHighlight;
			}
		}
		
		public Brush BrushItemInactive
		{
			get
			{
				return m_oBrushItemInactive;
			}
		}

		public Brush BrushItemHighlightText
		{
			get
			{
				return m_oBrushItemHighlightText;
			}
		}

		public Brush BrushItem
		{
			get
			{
				return m_oBrushItem;
			}
		}

		public Brush BrushItemText
		{
			get
			{
				return m_oBrushItemText;
			}
		}
		
		public Pen PenItemFocused
		{
			get
			{
				return m_oPenItemFocused;
			}
		}

		public SE.IO.SizeTypes SizeType
		{
			get
			{
				return m_eSizeType;
			}
		}

		public void OptionsLoad(Control oBaseControl, SE.Explorer.Classes.Options oOptions)
		{
			m_oColorFile = oOptions.ColorFilesNormal;
			m_oColorFileSelected = oOptions.ColorFilesSelected;
			m_oColorFolder = oOptions.ColorFoldersNormal;
			m_oColorFolderSelected = oOptions.ColorFoldersSelected;

			// The stored option is a string, with "0" passed as the fallback. It is parsed with
			// the invariant culture and then cast to the enum. A non-numeric value makes int.Parse
			// throw before Clear runs, so the previous brushes stay in place.
			m_eSizeType = (SE.IO.SizeTypes)int.Parse(oOptions.GetValue("PanelFiles-DefaultSizeType", "0"), NumberFormatInfo.InvariantInfo);

			// Clear must run first, because Create only builds objects whose field is null.
			// Without Clear, the old colours would survive a reload.
			Clear();
			Create(oBaseControl);
		}

		private void Clear()
		{
			if (null != m_oBrushFile) m_oBrushFile.Dispose();
			m_oBrushFile = null;
			if (null != m_oBrushFileSelected) m_oBrushFileSelected.Dispose();
			m_oBrushFileSelected = null;
			if (null != m_oBrushFileSelectedTransparent) m_oBrushFileSelectedTransparent.Dispose();
			m_oBrushFileSelectedTransparent = null;

			if (null != m_oBrushFolder) m_oBrushFolder.Dispose();
			m_oBrushFolder = null;
			if (null != m_oBrushFolderSelected) m_oBrushFolderSelected.Dispose();
			m_oBrushFolderSelected = null;
			if (null != m_oBrushFolderSelectedTransparent) m_oBrushFolderSelectedTransparent.Dispose();
			m_oBrushFolderSelectedTransparent = null;

			if (null != m_oBrushItemInactive) m_oBrushItemInactive.Dispose();
			m_oBrushItemInactive = null;
			if (null != m_oBrushItemHighlight) m_oBrushItemHighlight.Dispose();
			m_oBrushItemHighlight = null;
			if (null != m_oBrushItemHighlightText) m_oBrushItemHighlightText.Dispose();
			m_oBrushItemHighlightText = null;
			
			if (null != m_oBrushItem) m_oBrushItem.Dispose();
			m_oBrushItem = null;
			if (null != m_oBrushItemText) m_oBrushItemText.Dispose();
			m_oBrushItemText = null;

			if (null != m_oPenItemFocused) m_oPenItemFocused.Dispose();
			m_oPenItemFocused = null;
		}

		private void Create(Control oBaseControl)
		{
			if (null == m_oBrushFile)
			{
				m_oBrushFile = new SolidBrush(m_oColorFile);
			}

			if (null == m_oBrushFileSelected)
			{
				m_oBrushFileSelected = new SolidBrush(m_oColorFileSelected);
			}

			if (null == m_oBrushFileSelectedTransparent)
			{
				// Alpha 32 of 255 keeps the selected colour's RGB at about 12.5% opacity. For
				// example, Violet becomes ARGB (32, 238, 130, 238).
				m_oBrushFileSelectedTransparent = new SolidBrush(Color.FromArgb(32, m_oColorFileSelected));
			}



			if (null == m_oBrushFolder)
			{
				m_oBrushFolder = new SolidBrush(m_oColorFolder);
			}

			if (null == m_oBrushFolderSelected)
			{
				m_oBrushFolderSelected = new SolidBrush(m_oColorFolderSelected);
			}

			if (null == m_oBrushFolderSelectedTransparent)
			{
				m_oBrushFolderSelectedTransparent = new SolidBrush(Color.FromArgb(32, m_oColorFolderSelected));
			}



			if (null == m_oBrushItem)
			{
				// Taken from the base control's current colours, so later colour changes on that
				// control apply only after the next OptionsLoad.
				m_oBrushItem = new SolidBrush(oBaseControl.BackColor);
			}

			if (null == m_oBrushItemText)
			{
				m_oBrushItemText = new SolidBrush(oBaseControl.ForeColor);
			}

			if (null == m_oBrushItemInactive)
			{
				// Known system colours are resolved from the Windows theme when the brush is
				// created.
				m_oBrushItemInactive = new SolidBrush(Color.FromKnownColor(KnownColor.Control));
			}

			if (null == m_oBrushItemHighlight)
			{
				m_oBrushItemHighlight = new SolidBrush(Color.FromKnownColor(KnownColor.Highlight));
			}

			if (null == m_oBrushItemHighlightText)
			{
				m_oBrushItemHighlightText = new SolidBrush(Color.FromKnownColor(KnownColor.HighlightText));
			}

			if (null == m_oPenItemFocused)
			{
				m_oPenItemFocused = new Pen(Color.FromKnownColor(KnownColor.ControlText), 1.0f);
				m_oPenItemFocused.DashStyle = DashStyle.Dot;
			}
		}
	}
}
