/*
 * Holds the GDI+ brushes and the dotted pen used to draw list items, built from the file and
 * folder colors in the options and from the base control's own colors. OptionsLoad is the only
 * public entry point: it copies the colors and the size unit, then Clear disposes the old drawing
 * objects and Create builds new ones. Until OptionsLoad has run, every brush and the pen are null
 * and IsValid is false.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using SE.Classes;
using SE.Explorer.Classes;
using SE.IO;

namespace SE.Explorer.Tabs.Management.FileManager.Panels.List.Views
{
	public class PaintSettings
	{
		/// <summary>
		/// True once a load has built the brushes; Create makes all of them in one pass, so the
		/// file brush stands for the whole set.
		/// </summary>
		public Boolean IsValid { get { return (null != m_oBrushFile); } }
		/// <summary>
		/// The getters hand out the instances this class owns; the next OptionsLoad disposes them,
		/// so a caller must not dispose them or keep them across a reload.
		/// </summary>
		public Brush BrushFile { get { return m_oBrushFile; } }
		public Brush BrushFileSelected { get { return m_oBrushFileSelected; } }
		public Brush BrushFileSelectedTransparent { get { return m_oBrushFileSelectedTransparent; } }
		public Brush BrushFolder { get { return m_oBrushFolder; } }
		public Brush BrushFolderSelected { get { return m_oBrushFolderSelected; } }
		public Brush BrushFolderSelectedTransparent { get { return m_oBrushFolderSelectedTransparent; } }
		public Brush BrushItemHighlight { get { return m_oBrushItemHighlight; } }
		public Brush BrushItemInactive { get { return m_oBrushItemInactive; } }
		public Brush BrushItemHighlightText { get { return m_oBrushItemHighlightText; } }
		public Brush BrushItem { get { return m_oBrushItem; } }
		public Brush BrushItemText { get { return m_oBrushItemText; } }
		public Pen PenItemFocused { get { return m_oPenItemFocused; } }

		/// <summary>
		/// Size unit read from the options on load; Kb until then.
		/// </summary>
		public SizeTypes SizeType { get { return m_eSizeType; } }

		private Brush m_oBrushFile = null, m_oBrushFileSelected = null, m_oBrushFileSelectedTransparent = null;
		private Brush m_oBrushFolder = null, m_oBrushFolderSelected = null, m_oBrushFolderSelectedTransparent = null;
		private Brush m_oBrushItemHighlight=null, m_oBrushItemInactive=null, m_oBrushItemHighlightText=null, m_oBrushItem=null, m_oBrushItemText=null;
		private Pen m_oPenItemFocused=null;
		/// <summary>
		/// Startup defaults only; OptionsLoad replaces all four before any brush is created.
		/// </summary>
		private Color m_oColorFile = Color.Gray, m_oColorFileSelected = Color.Violet;
		private Color m_oColorFolder = Color.Black, m_oColorFolderSelected = Color.Violet;
		private SizeTypes m_eSizeType = SizeTypes.Kb;

		public void OptionsLoad(Control oBaseControl, SE.Explorer.Classes.Options oOptions)
		{
			m_oColorFile=oOptions.ColorFilesNormal; m_oColorFileSelected=oOptions.ColorFilesSelected;
			m_oColorFolder=oOptions.ColorFoldersNormal; m_oColorFolderSelected=oOptions.ColorFoldersSelected;
			// Read with the invariant culture and missing-key default "0". A non-numeric value
			// makes Int32.Parse throw here, before Clear, so the previous brushes stay in place.
			m_eSizeType=(SizeTypes)Int32.Parse(oOptions.GetValue("PanelFiles-DefaultSizeType", "0"), System.Globalization.NumberFormatInfo.InvariantInfo);
			// Clear must run before Create, because Create only fills null slots and would
			// otherwise keep brushes made from the old colors.
			Clear();			
			Create(oBaseControl);
		}

		/// <summary>
		/// Disposes every brush and the pen that exist, then nulls each field so Create rebuilds it
		/// and no disposed object stays reachable.
		/// </summary>
		private void Clear()
		{
			if(null!=m_oBrushFile) m_oBrushFile.Dispose(); if(null!=m_oBrushFileSelected) m_oBrushFileSelected.Dispose(); if(null!=m_oBrushFileSelectedTransparent) m_oBrushFileSelectedTransparent.Dispose();
			if(null!=m_oBrushFolder) m_oBrushFolder.Dispose(); if(null!=m_oBrushFolderSelected) m_oBrushFolderSelected.Dispose(); if(null!=m_oBrushFolderSelectedTransparent) m_oBrushFolderSelectedTransparent.Dispose();
			if(null!=m_oBrushItemInactive) m_oBrushItemInactive.Dispose(); if(null!=m_oBrushItemHighlight) m_oBrushItemHighlight.Dispose(); if(null!=m_oBrushItemHighlightText) m_oBrushItemHighlightText.Dispose();
			if(null!=m_oBrushItem) m_oBrushItem.Dispose(); if(null!=m_oBrushItemText) m_oBrushItemText.Dispose(); if(null!=m_oPenItemFocused) m_oPenItemFocused.Dispose();
			m_oBrushFile = null; m_oBrushFileSelected = null; m_oBrushFileSelectedTransparent = null;
			m_oBrushFolder = null; m_oBrushFolderSelected = null; m_oBrushFolderSelectedTransparent = null;
			m_oBrushItemInactive = null; m_oBrushItemHighlight = null; m_oBrushItemHighlightText = null;
			m_oBrushItem = null; m_oBrushItemText = null; m_oPenItemFocused = null;
		}

		/// <summary>
		/// Creates each object whose field is null, so calling it twice in a row does not leak or
		/// replace anything.
		/// </summary>
		private void Create(Control oBaseControl)
		{
			if(null==m_oBrushFile) m_oBrushFile=new SolidBrush(m_oColorFile);
			if(null==m_oBrushFileSelected) m_oBrushFileSelected=new SolidBrush(m_oColorFileSelected);
			// Alpha 32 of 255 gives roughly 12.5% opacity, a light tint of the selected color that
			// lets the content beneath show through.
			if(null==m_oBrushFileSelectedTransparent) m_oBrushFileSelectedTransparent=new SolidBrush(Color.FromArgb(32, m_oColorFileSelected));
			if(null==m_oBrushFolder) m_oBrushFolder=new SolidBrush(m_oColorFolder);
			if(null==m_oBrushFolderSelected) m_oBrushFolderSelected=new SolidBrush(m_oColorFolderSelected);
			if(null==m_oBrushFolderSelectedTransparent) m_oBrushFolderSelectedTransparent=new SolidBrush(Color.FromArgb(32, m_oColorFolderSelected));
			// Back and fore colors are taken from the control when the brushes are built; a later
			// change on the control shows only after another OptionsLoad.
			if(null==m_oBrushItem) m_oBrushItem=new SolidBrush(oBaseControl.BackColor);
			if(null==m_oBrushItemText) m_oBrushItemText=new SolidBrush(oBaseControl.ForeColor);
			if(null==m_oBrushItemInactive) m_oBrushItemInactive=new SolidBrush(Color.FromKnownColor(KnownColor.Control));
			if(null==m_oBrushItemHighlight) m_oBrushItemHighlight=new SolidBrush(Color.FromKnownColor(KnownColor.Highlight));
			if(null==m_oBrushItemHighlightText) m_oBrushItemHighlightText=new SolidBrush(Color.FromKnownColor(KnownColor.HighlightText));
			// One-pixel pen with a dotted dash style for outlining the focused item.
			if(null==m_oPenItemFocused) { m_oPenItemFocused=new Pen(Color.FromKnownColor(KnownColor.ControlText), 1); m_oPenItemFocused.DashStyle = DashStyle.Dot; }
		}
	}
}
