/*
 * A flow panel that holds one ViewImage child per icon or image. The three From...List methods
 * build these children: each wraps its input in an ItemIcon or ItemImage, hooks the focus and key
 * events, applies the current size filter, and adds the child. The selection lives only in
 * m_oSelectedItem, and the SelectedIndex setter is the one place that toggles the Selected flag,
 * repaints, scrolls and raises SelectionChanged. Arrow keys reach ProcessKeyDown from the children
 * and step through the list in order, skipping hidden children. Filtering hides children instead
 * of removing them, so indexes stay the same when the filter changes.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Globalization;

using SE.Controls.ResourceBrowser.Classes.ResourcesNet;
 
namespace SE.Controls.ResourceBrowser.Views {
  /// <summary>
  /// Class used to present images as a list in <see cref="ResourceBrowser"/> control.
  /// </summary>
  public class ViewImages: FlowLayoutPanel {
    #region Public enums
    /// <summary>
    /// Filters for displayed items
    /// </summary>
    public enum Filter {ShowAll = 0, Size16 = 16, Size24 = 24, Size32 = 32, Size48 = 48, Size64 = 64, Size96 = 96, Size128 = 128};
    #endregion
    #region Public events
    /// <summary>
    /// Triggered when selected index is changed
    /// </summary>
    public event EventHandler SelectionChanged = null;
    #endregion
    #region Data members
    /// <summary>
    /// The only reference to the selected child; null means nothing is selected, and every
    /// selection change goes through the SelectedIndex setter.
    /// </summary>
    private ViewImage m_oSelectedItem = null;
    /// <summary>
    /// Changed only through ViewFilter, which re-applies the filter to every child.
    /// </summary>
    private Filter m_eFilter = Filter.ShowAll;
    #endregion Data members
    #region Public properties
    /// <summary>
    /// Returns true if control is focused else returns false
    /// </summary>
    public bool IsFocused {
      get {
        // Focus usually sits on a child ViewImage rather than on the panel, so the selected
        // child's focus also counts.
        if(this.Focused) return(true);
        if(null == m_oSelectedItem) return(false);
        return(m_oSelectedItem.IsFocused);
      }
    }
    /// <summary>
    /// Gets or sets index of selected item
    /// </summary>
    public int SelectedIndex {
      get {
        // IndexOf counts all children, hidden ones included, so the index matches the one the
        // setter accepts.
        if(null == m_oSelectedItem) return(-1);
        else return(this.Controls.IndexOf(m_oSelectedItem));
      }
      set {
        // Any out-of-range value, such as -1, clears the selection; SelectionChanged is raised
        // here even when nothing was selected before.
        if(value < 0 || value >= this.Controls.Count) {
          if(null != m_oSelectedItem) {
            m_oSelectedItem.Selected = false;
            m_oSelectedItem.Invalidate();
          }
          m_oSelectedItem = null;

          if(null != SelectionChanged) SelectionChanged(this, null);
        } else {
          ViewImage oView = this.Controls[value] as ViewImage;
          // Re-selecting the current item returns early without repainting or raising
          // SelectionChanged.
          if(m_oSelectedItem == oView) return;

          if(null != m_oSelectedItem) {
            m_oSelectedItem.Selected = false;
            m_oSelectedItem.Invalidate();
          }
          m_oSelectedItem = oView;
          m_oSelectedItem.Selected = true;
          m_oSelectedItem.Invalidate();

          // The panel scrolls so that keyboard moves never leave the selection off screen.
          this.ScrollControlIntoView(m_oSelectedItem);
          if(null != SelectionChanged) SelectionChanged(this, null);
        }
      }
    }
    /// <summary>
    /// Gets currently selected item
    /// </summary>
    public ViewImage SelectedItem {
      get {return(m_oSelectedItem);}
    }
    /// <summary>
    /// Gets number of items in this control
    /// </summary>
    public int ItemsCount {
      get {return(this.Controls.Count);}
    }
    /// <summary>
    /// Gets or sets currently used filter
    /// </summary>
    public Filter ViewFilter {
      get {return(m_eFilter);}
      set {
        // The same value returns early, so filtering is not repeated over all children.
        if(value == m_eFilter) return;
        m_eFilter = value;
        FilterItems();
      }
    }
    #endregion
    #region Constructor
    public ViewImages() {
    }
    #endregion
    #region Public methods
    #region Method Clear
    /// <summary>
    /// Removes all items from control
    /// </summary>
    public void Clear() {
      // Clearing the selection first raises SelectionChanged with index -1 while the old children
      // still exist.
      if(null != m_oSelectedItem) SelectedIndex = -1;
      // destroy items
      for(int x = this.Controls.Count - 1; x >= 0; x--) {
        if((this.Controls[x] as ViewImage) != null) {
          ViewImage oView = this.Controls[x] as ViewImage;
          oView.Item.Destroy();
          oView.AfterFocused -= new EventHandler(ViewImage_AfterFocused);
          oView.KeyDown -= new KeyEventHandler(ViewImage_KeyDown);
          oView.Dispose();
        }
      }
      // This also removes any children that are not ViewImage, since the loop above skips them.
      this.Controls.Clear();
    }
    #endregion
    #region Method SetFocus
    /// <summary>
    /// Sets focus to currently selected item.
    /// </summary>
    public void SetFocus() {
      // Does nothing when a selection already exists; otherwise it selects index 0, even when the
      // filter hides that child.
      if(null == m_oSelectedItem) {
        if(this.Controls.Count > 0) SelectedIndex = 0;
      }
    }
    #endregion
    #region Method ProcessKeyDown
    /// <summary>
    /// Left/Up and Right/Down move through the list order, not the visual rows; the return value
    /// tells the caller whether the key was consumed.
    /// </summary>
    public bool ProcessKeyDown(KeyEventArgs oEventArgs) {
      if(oEventArgs.KeyCode == Keys.Left || oEventArgs.KeyCode == Keys.Up) {
        oEventArgs.Handled = true;
        SelectItemPrev();
        return(true);
      } else if(oEventArgs.KeyCode == Keys.Right || oEventArgs.KeyCode == Keys.Down)  {
        oEventArgs.Handled = true;
        SelectItemNext();
        return(true);
      }
      return(false);
    }
    #endregion
    #region Method FromIconsList
    /// <summary>
    /// The method returns false when the list is null or empty, or when no children exist after
    /// loading. Null entries are skipped. An exception stops the adding but keeps the children
    /// added so far, because the catch is empty.
    /// </summary>
    public bool FromIconsList(string sContainer, List<Icon> arrIcons, bool bClear) {
      this.SuspendLayout();

      try {
        if(bClear)  Clear();
        // With bClear false and an empty list, the method returns false even though earlier
        // children remain.
        if(arrIcons == null || arrIcons.Count < 1) {
          this.ResumeLayout();
          return(false);
        }

        for(int x = 0; x < arrIcons.Count; x++) {
          if(null == arrIcons[x]) continue;
          Classes.ItemIcon oIcon = new Classes.ItemIcon();

          // creating imahe
          string sName = arrIcons[x].Size.Width.ToString(NumberFormatInfo.InvariantInfo) + "x" + arrIcons[x].Size.Height.ToString(NumberFormatInfo.InvariantInfo);
          // The display name is the icon size in invariant digits, for example "32x32".
          oIcon.Create(arrIcons[x], sName, null);
          oIcon.Container = sContainer;

          // creating control
          ViewImage oView = new ViewImage(oIcon);
          oView.AfterFocused += new EventHandler(ViewImage_AfterFocused);
          oView.KeyDown += new KeyEventHandler(ViewImage_KeyDown);
          oView.TabStop = true;
          // The filter is applied before Add, so a filtered-out child never shows up briefly.
          FilterItem(oView);
          this.Controls.Add(oView);
        }
      } catch {
      }

      // Layout resumes after the loop whether it finished or threw.
      this.ResumeLayout();
      if(this.Controls.Count < 1) return(false);
      
      // The first child is selected even if the filter hides it; in this method only, the
      // selection and the panel are then repainted.
      SelectedIndex = 0;
      SelectedItem.Invalidate(true);
      this.Invalidate(true);
      return(true);
    }
    #endregion
    #region Method FromResourcesList
    /// <summary>
    /// Loadjs images from list of images extracted from embedded .NET resources
    /// </summary>
    /// <param name="sContainer">Container shown as information.</param>
    /// <returns>If succeds returns true if any problem occurs returns false</returns>
    public bool FromResourcesList(string sContainer, List<ImageInfo> arrResources, bool bClear) {
      // Same flow as FromIconsList, but the name comes from ResourceDetails.Size rather than from
      // the image itself.
      this.SuspendLayout();

      try {
        if(bClear)  Clear();
        if(arrResources == null || arrResources.Count < 1) {
          this.ResumeLayout();
          return(false);
        }

        for(int x = 0; x < arrResources.Count; x++) {
          if(null == arrResources[x]) continue;
          Classes.ItemImage oImage = new Classes.ItemImage();

          // creating imahe
          string sName = arrResources[x].ResourceDetails.Size.Width.ToString(NumberFormatInfo.InvariantInfo) + "x" + arrResources[x].ResourceDetails.Size.Height.ToString(NumberFormatInfo.InvariantInfo);
          oImage.Create(arrResources[x].Image, sName, null);
          oImage.Container = sContainer;

          // creating control
          ViewImage oView = new ViewImage(oImage);
          oView.AfterFocused += new EventHandler(ViewImage_AfterFocused);
          oView.KeyDown += new KeyEventHandler(ViewImage_KeyDown);
          oView.TabStop = true;
          FilterItem(oView);
          this.Controls.Add(oView);
        }
      } catch {
      }

      this.ResumeLayout();
      if(this.Controls.Count < 1) return(false);
      
      // Unlike the icon path, this method does not force an extra repaint after selecting.
      SelectedIndex = 0;
      return(true);
    }
    #endregion
    #region Method FromImagesList
    /// <summary>
    /// Loads images from list of images extracted from image handle (user32.dll)
    /// </summary>
    /// <param name="sContainer">Container shown as information.</param>
    /// <returns>If succeds returns true if any problem occurs returns false</returns>
    public bool FromImagesList(string sContainer, List<Image> arrImages, bool bClear) {
      // Same flow as FromIconsList; the name is built from the Image's own Width and Height, for
      // example "48x48".
      this.SuspendLayout();

      try {
        if(bClear)  Clear();
        if(arrImages == null || arrImages.Count < 1) {
          this.ResumeLayout();
          return(false);
        }

        for(int x = 0; x < arrImages.Count; x++) {
          if(null == arrImages[x]) continue;
          Classes.ItemImage oImage = new Classes.ItemImage();

          // creating imahe
          string sName = arrImages[x].Width.ToString(NumberFormatInfo.InvariantInfo) + "x" + arrImages[x].Height.ToString(NumberFormatInfo.InvariantInfo);
          oImage.Create(arrImages[x], sName, null);
          oImage.Container = sContainer;

          // creating control
          ViewImage oView = new ViewImage(oImage);
          oView.AfterFocused += new EventHandler(ViewImage_AfterFocused);
          oView.KeyDown += new KeyEventHandler(ViewImage_KeyDown);
          oView.TabStop = true;
          FilterItem(oView);
          this.Controls.Add(oView);
        }
      } catch {
      }

      this.ResumeLayout();
      if(this.Controls.Count < 1) return(false);
      
      SelectedIndex = 0;
      return(true);
    }
    #endregion
    #region Method SelectItemPrev
    /// <summary>
    /// This method walks backwards to the nearest visible child. With the selection at 5, hidden
    /// children at 4 and 3 and a visible child at 2, it selects 2. With no selection it starts from
    /// -2, so nothing happens; when no earlier child is visible, the selection stays as it is.
    /// </summary>
    public void SelectItemPrev() {
      int iCurrent = SelectedIndex;
      int iNext = iCurrent - 1;
      while(iNext >= 0) {
        if(this.Controls[iNext].Visible) break;
        iNext--;
      }
      if(iNext != iCurrent && iNext >= 0) SelectedIndex = iNext;
    }
    #endregion
    #region Method SelectItemNext
    /// <summary>
    /// This method walks forward to the nearest visible child. With no selection, SelectedIndex is
    /// -1, so the search starts at 0 and picks the first visible child; past the end, the selection
    /// stays as it is.
    /// </summary>
    public void SelectItemNext() {
      int iCurrent = SelectedIndex;
      int iNext = iCurrent + 1;
      int iCount = ItemsCount;
      while(iNext < iCount) {
        if(this.Controls[iNext].Visible) break;
        iNext++;
      }
      if(iNext != iCurrent && iNext < iCount) SelectedIndex = iNext;
    }
    #endregion
    #region Method SelectItemVertical
    /// <summary>
    /// This method probes up to 18 points in rows 16 px apart beyond the selected item's top or
    /// bottom edge, at the item's centre and 16 px to either side. The first child found at a probe
    /// point becomes the selection.
    /// </summary>
    public void SelectItemVertical(bool bUp) {
      if(null == m_oSelectedItem) return;
      
      int[,] arrPositions = null;
      int i_x_pos = 0;
      int i_y_pos = 0;
      if(bUp) {
        i_x_pos = m_oSelectedItem.Bounds.Left + m_oSelectedItem.Bounds.Width / 2;
        // Both panel margins are taken off, so the first probe row starts past the gap between
        // rows of the flow layout.
        i_y_pos = m_oSelectedItem.Bounds.Top - this.Margin.Bottom - this.Margin.Top;
        arrPositions = new int[18, 2] 
          {{0, -16}, {-16, -16}, {16, -16}, 
          {0, -32}, {-16, -32}, {16, -32}, 
          {0, -48}, {-16, -48}, {16, -48}, 
          {0, -64}, {-16, -64}, {16, -64}, 
          {0, -80}, {-16, -80}, {16, -80}, 
          {0, -96}, {-16, -96}, {16, -96}};
      } else {
        i_x_pos = m_oSelectedItem.Bounds.Left + m_oSelectedItem.Bounds.Width / 2;
        i_y_pos = m_oSelectedItem.Bounds.Bottom + this.Margin.Bottom + this.Margin.Top;
        arrPositions = new int[18, 2] 
          {{0, 16}, {-16, 16}, {16, 16}, 
          {0, 32}, {-16, 32}, {16, 32}, 
          {0, 48}, {-16, 48}, {16, 48}, 
          {0, 64}, {-16, 64}, {16, 64}, 
          {0, 80}, {-16, 80}, {16, 80}, 
          {0, 96}, {-16, 96}, {16, 96}};
      }

      Control oControl = null;
      bool bScrolled = false;
      for(int i = 0; i < arrPositions.GetLength(0); i++) {
        int i_x = arrPositions[i, 0];
        int i_y = arrPositions[i, 1];

        // When a probe leaves the visible area, the panel scrolls 16 px once. It then sets i to 0,
        // so after the loop increment probing resumes from the second offset; a second overflow
        // returns without selecting anything.
        if(i_y_pos + i_y < 0 && bUp) {
          // scroll once and search again
          try {
            if(bScrolled) return;
            // The AutoScrollPosition getter returns negative offsets while the setter takes
            // positive ones, hence the negation before moving 16 px.
            this.AutoScrollPosition = new Point(-this.AutoScrollPosition.X, -this.AutoScrollPosition.Y - 16);
            // After scrolling, the child's Bounds have moved, so the base point is computed again.
            i_y_pos = m_oSelectedItem.Bounds.Top - this.Margin.Bottom - this.Margin.Top;
            i = 0;
            bScrolled = true;
            continue;
          } catch {
          }
        } else if(i_y_pos + i_y > this.Bounds.Bottom && !bUp) {
          // scroll once and search again
          try {
            if(bScrolled) return;
            this.AutoScrollPosition = new Point(-this.AutoScrollPosition.X, -this.AutoScrollPosition.Y + 16);
            i_y_pos = m_oSelectedItem.Bounds.Bottom + this.Margin.Bottom + this.Margin.Top;
            i = 0;
            bScrolled = true;
            continue;
          } catch {
          }
        }

        // Probe points are in this panel's client coordinates, the same space as the children's
        // Bounds.
        oControl = this.GetChildAtPoint(new Point(i_x_pos + i_x, i_y_pos + i_y));
        if(null != oControl) {
          SelectedIndex = this.Controls.IndexOf(oControl);
          return;
        }
      }
    }
    #endregion
    #region Method GetAllItems
    /// <summary>
    /// Each entry is the Container string of one ViewImage, hidden ones included; the From methods
    /// give every child from one call the same Container, so entries repeat.
    /// </summary>
    public List<string> GetAllItems() {
      List<string> arrItems = new List<string>();
      for(int x = 0; x < this.Controls.Count; x++) {
        if((this.Controls[x] as ViewImage) == null) continue;
        arrItems.Add((this.Controls[x] as ViewImage).Item.Container);
      }
      return(arrItems);
    }
    #endregion
    #endregion Public methods
    #region Event handlers
    protected override void OnScroll(ScrollEventArgs se) {
      base.OnScroll(se);
      // Only arrow and page scroll steps trigger a full repaint of the panel and its children;
      // thumb dragging does not.
      if(se.Type == System.Windows.Forms.ScrollEventType.SmallIncrement || 
        se.Type == System.Windows.Forms.ScrollEventType.SmallDecrement ||
        se.Type == System.Windows.Forms.ScrollEventType.LargeDecrement ||
        se.Type == System.Windows.Forms.ScrollEventType.LargeIncrement) this.Invalidate(true);
    }
    protected override void OnMouseDown(MouseEventArgs e) {
      base.OnMouseDown(e);
    }
    #region ViewImage_AfterFocused
    void ViewImage_AfterFocused(object sender, EventArgs e) {
      // The exact type check rejects subclasses of ViewImage; focusing a child by mouse or Tab
      // makes it the selection.
      if(sender == null || (sender.GetType() != typeof(ViewImage))) return;
      SelectedIndex = this.Controls.IndexOf(sender as Control);
    }
    #endregion
    #region ViewImage_KeyDown
    private void ViewImage_KeyDown(object sender, KeyEventArgs oEventArgs) {
      // Children forward their key presses here, so the arrow keys work while focus is on an item.
      ProcessKeyDown(oEventArgs);
    }
    #endregion
    #endregion Event handlers
    #region Private methods
    #region Method FilterItems
    private void FilterItems() {
      // Layout is suspended once around the whole pass, so changing each child's visibility does
      // not reflow the panel every time.
      this.SuspendLayout();
      for(int x = 0; x < this.Controls.Count; x++) {
        if((this.Controls[x] as ViewImage) == null) continue;
        FilterItem(this.Controls[x] as ViewImage);
      }

      this.ResumeLayout();
    }
    #endregion
    #region Method FilterItem
    private void FilterItem(ViewImage oView) {
      if(null == oView) return;
      // ShowAll makes every child visible again, including children hidden by an earlier filter.
      if(m_eFilter == Filter.ShowAll) {
        oView.Visible = true;
      } else {
        // A child with no item keeps its current visibility.
        if(null == oView.Item) return;
        // Only the width is compared: with Size32, a 32x48 image is shown and a 48x32 one is
        // hidden.
        oView.Visible = (oView.Item.GetSize().Width == (int)m_eFilter);
      }
    }
    #endregion
    #endregion Private methods
  }
}
