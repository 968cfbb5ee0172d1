/*
 * Keeps a row of drive buttons on a tool strip in step with MyComputer's item list. Once the base
 * class has a tool strip, Create hooks the shared DriveDetector's arrival and removal events, and
 * each event reruns Update. Update adds buttons for new items and removes buttons whose items
 * FindItem no longer finds. Each button carries its item in Tag and uses the inherited
 * ToolStripButton_Click handler; its icon is the item's 16-pixel image with the drive letter drawn
 * over it.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using SE.IO;
using static SE.IO.Common;
using SE.IO.Drives;
using SE.IO.Drives.Detector;
using SE.IO.Items;

namespace SE.Explorer.Tabs.Management.FileManager.Controls
{
	/// <summary>
	/// Class ToolStripPanelDrives
	/// </summary>
	public class ToolStripPanelDrives : ToolStripPanelItems
	{
		#region Methods

		private void Detector_DeviceRemoved(object sender, DriveDetectorEventArgs e)
		{
			Update();
		}

		private void Detector_DeviceArrived(object sender, DriveDetectorEventArgs e)
		{
			Update();
		}

		#endregion

		#region Protected Methods

		public override void Create(ToolStrip oToolStrip, ToolStripItem oToolStripItemStart, bool bAddLastSeparator)
		{
			base.Create(oToolStrip, oToolStripItemStart, bAddLastSeparator);

			if (null == m_oToolStrip) return;

			// The detector is shared, so these handlers run on any drive arrival or removal; the
			// Update call below fills the strip before any event comes in.
			DriveDetector.Main.DeviceArrived += new DriveDetectorEventHandler(Detector_DeviceArrived);
			DriveDetector.Main.DeviceRemoved += new DriveDetectorEventHandler(Detector_DeviceRemoved);

			Update();
		}

		private void Update()
		{
			if (null == m_oToolStrip) return;

            m_oToolStrip.SuspendLayout();

            try
            {
                // The item list is refreshed first, so both passes compare against the current
                // drives.
                MyComputer.Update();

                for (int i = 0; i < MyComputer.Items.Count; i++)
                {
                    int nIndex = FindButton(MyComputer.Items[i]);
                    if (nIndex < 0) AddButton(MyComputer.Items[i]);
                }

                // Only buttons are checked, so separators and other strip items stay; the i--
                // after RemoveAt keeps the next entry from being skipped.
                for (int i = 0; i < m_arrToolStripItems.Count; i++)
                {
                    if (m_arrToolStripItems[i] is ToolStripButton)
                    {
                        int nIndex = FindItem(m_arrToolStripItems[i]);
                        if (nIndex < 0)
                        {
                            m_oToolStrip.Items.Remove(m_arrToolStripItems[i]);
                            m_arrToolStripItems[i].Click -= new EventHandler(ToolStripButton_Click);
                            m_arrToolStripItems.RemoveAt(i);
                            i--;
                        }
                    }
                }
            }
            catch
            {
            }

            // This runs even after an exception, because the catch above swallows it, so the
            // strip's layout is not left suspended.
            m_oToolStrip.ResumeLayout();
		}

		private void AddButton(ItemBase oItem)
		{
			if (m_oToolStrip == null || null == oItem) return;

			// The text is the upper-cased first character of the full name plus a colon, so a name
			// starting "c" gives "C:". It is not drawn on the button because DisplayStyle is
			// Image.
			ToolStripButton oButton = new ToolStripButton(oItem.Names.FullName.Substring(0, 1).ToUpper() + ":");
			oButton.Image = CreateButtonImage(oItem);
			oButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			oButton.Tag = oItem;
			oButton.ToolTipText = oItem.Names.Label;
			oButton.Click += new EventHandler(ToolStripButton_Click);

			AddToolStripItem(oButton);
		}

		private Bitmap CreateButtonImage(ItemBase oItem)
		{
			if (null == oItem) return null;

			Bitmap oImage = new Bitmap(16, 16);

			Graphics oGraphics = Graphics.FromImage(oImage);
			oGraphics.Clear(Color.Transparent);
			if (null != oItem.Images.Image16) oGraphics.DrawImage(oItem.Images.Image16, 0, 0, 16, 16);

			oGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

			// With far alignment on both axes, the letter sits in the bottom-right corner of the
			// 16-pixel bitmap; the 17-pixel box reaches one pixel past the edge.
			System.Drawing.Rectangle oRect = new Rectangle(0, 0, 17, 17);

			StringFormat oSF = new StringFormat();
			oSF.Alignment = StringAlignment.Far;
			oSF.LineAlignment = StringAlignment.Far;

			string s = oItem.Names.FullName.Substring(0, 1).ToUpper() + ":";
			Font fo = new Font("Arial", (float)8, FontStyle.Regular, GraphicsUnit.Pixel);

			// Drawing the label in white at all eight one-pixel offsets forms an outline, and the
			// black pass on top keeps the letter readable over the drive icon.
			Brush o = Brushes.White;
			oGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
			oGraphics.DrawString(s, fo, o, new Rectangle(oRect.Left - 1, oRect.Top - 1, oRect.Width, oRect.Height), oSF);
			oGraphics.DrawString(s, fo, o, new Rectangle(oRect.Left, oRect.Top - 1, oRect.Width, oRect.Height), oSF);
			oGraphics.DrawString(s, fo, o, new Rectangle(oRect.Left + 1, oRect.Top - 1, oRect.Width, oRect.Height), oSF);
			oGraphics.DrawString(s, fo, o, new Rectangle(oRect.Left - 1, oRect.Top, oRect.Width, oRect.Height), oSF);
			oGraphics.DrawString(s, fo, o, new Rectangle(oRect.Left + 1, oRect.Top, oRect.Width, oRect.Height), oSF);
			oGraphics.DrawString(s, fo, o, new Rectangle(oRect.Left - 1, oRect.Top + 1, oRect.Width, oRect.Height), oSF);
			oGraphics.DrawString(s, fo, o, new Rectangle(oRect.Left, oRect.Top + 1, oRect.Width, oRect.Height), oSF);
			oGraphics.DrawString(s, fo, o, new Rectangle(oRect.Left + 1, oRect.Top + 1, oRect.Width, oRect.Height), oSF);

			oGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
			oGraphics.DrawString(s, fo, Brushes.Black, oRect, oSF);

			fo.Dispose();
			oSF.Dispose();
			oGraphics.Dispose();

			return oImage;
		}

		#endregion
	}
}
