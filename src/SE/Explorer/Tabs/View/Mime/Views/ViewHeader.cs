/*
 * Builds the header panel of a message view as rows of a bold name label and a read-only,
 * borderless text box, stacked top to bottom. Open disposes the rows from the previous message but
 * keeps the designer's tool strip, then adds one row per non-empty header field and an optional
 * attachment row. Each row is placed just below whatever control is currently last in Controls, so
 * the tool strip must stay out of Controls until the attachment row exists. The control's height
 * then shrinks to fit the last control.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SE.Classes.Mail;

namespace SE.Explorer.Tabs.View.Mime.Views
{
    /// <summary>
    /// Header of the message view. Contains from, date, to etc and the attachments if any.
    /// </summary>
    public partial class ViewHeader : UserControl
    {
        public ViewHeader()
        {
            InitializeComponent();
        }
        
        private void toolButtonSaveAttachment_Click(object sender, EventArgs e)
        {
            RequestSaveAttachments(sender, e);
        }

        #region Public Methods

        /// <summary>
        /// Loads a mime message header.
        /// </summary>
        public bool Open(MimeMessage oMessage, ContextMenuStrip oMenuAttachment)
        {
            if (null == oMessage) return false;
            
            
            SuspendLayout();

            // Loops backwards because disposing a child control removes it from Controls. Each row
            // was given its own Font, so that Font is disposed too, unless it is this control's
            // Font, which the control keeps using.
            for (int nI = Controls.Count - 1; nI >= 0; nI--)
            {
                Control oOld = Controls[nI];
                if (oOld == toolStripButtons) continue;
                System.Drawing.Font oOldFont = oOld.Font;
                oOld.Dispose();
                if (oOldFont != this.Font) oOldFont.Dispose();
            }
            // Also takes the tool strip out of Controls without disposing it. AddAttachments adds
            // it back only when there are attachments.
            Controls.Clear();

            AddValue("From:", oMessage.From);
            AddValue("Date:", oMessage.Date);
            AddValue("To:", oMessage.To);
            AddValue("Cc:", oMessage.CC);
            AddValue("Bcc:", oMessage.BCC);
            AddValue("Subject:", oMessage.Subject);
            AddAttachments(oMenuAttachment);

            int nHeight = 1;
            // When an attachment row exists, the last control is the tool strip. Otherwise it is
            // the last value box. For example, a last bottom of 40 gives a height of 48.
            if( this.Controls.Count > 0) nHeight = this.Controls[this.Controls.Count - 1].Bottom + m_nItemMarginTop;
            Height = Math.Max(nHeight, 1);
            
            // Replaces AddAttachments' Top|Left anchor so the button follows the bottom-right
            // corner when the control is resized.
            toolStripButtons.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            
            ResumeLayout();

            return true;
        }

        #endregion

        #region Implementation

        void AddValue (string strName, string strValue)
        {
            if( null == strName || strName.Length < 1 || null == strValue || strValue.Length < 1)
                return;
                
            strValue = strValue.Replace("\r", " "); // Replace all carriage returns, because we cannot display it on this one linetextbox
            strValue = strValue.Replace("\n", " "); // Replace all linefeeds, because we cannot display it on this one linetextbox
            strValue = strValue.Replace("\t", " "); // Replace all tabs, because we cannot display it on this one linetextbox
            // Collapses one level of doubled spaces. For example, "a\r\nb" becomes "a  b" and then
            // "a b". A run of three spaces still leaves two.
            strValue = strValue.Replace("  ", " ");
            
            // The first row starts 8 pixels down. Each later row starts 1 pixel below the previous
            // value box, whose Bottom matches its label's.
            int nTop = m_nItemMarginTop;
            if( this.Controls.Count > 0) 
            nTop = this.Controls[this.Controls.Count - 1].Bottom + m_nItemMarginBetween;

            Label oName = new Label();
            oName.Text = strName;
            oName.BackColor = this.BackColor;
            oName.AutoSize = false;
            oName.TextAlign = ContentAlignment.TopLeft;
            oName.Location = new System.Drawing.Point(m_nItemMarginLeft, nTop);
            oName.Size = new System.Drawing.Size(70, m_nItemHeight);
            oName.Font = new System.Drawing.Font("Tahoma", 8.0f, FontStyle.Bold, GraphicsUnit.Point);
            
            TextBox oValue = new TextBox();
            oValue.Text = strValue;
            oValue.ReadOnly = true;
            oValue.BackColor = this.BackColor;
            oValue.BorderStyle = BorderStyle.None;
            oValue.Location = new Point(oName.Right + 2, nTop);
            // Stretches the box to 8 pixels short of the right edge. The Right anchor keeps that
            // gap on resize.
            oValue.Width = (this.Width - m_nItemMarginRight) - oValue.Left;
            oValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            oValue.Font = new System.Drawing.Font("Tahoma", 8.0f, FontStyle.Regular, GraphicsUnit.Point);
                   
           // Matches the label to the text box's font-based height, replacing m_nItemHeight, so
           // both have the same Bottom.
           oName.Height = oValue.Height;
            
            this.Controls.Add(oName);
            this.Controls.Add(oValue);
        }

        void AddAttachments(ContextMenuStrip oMenuAttachment)
        {
            if (null == oMenuAttachment || oMenuAttachment.Items.Count < 1) return;
                
            string strAttach = "";
            // Joins the text of items that have a Tag, for example "a.pdf; b.txt". Items without a
            // Tag are skipped.
            for (int nI = 0; nI < oMenuAttachment.Items.Count; nI++)
            {
                if (null == oMenuAttachment.Items[nI] || null == oMenuAttachment.Items[nI].Tag)
                {
                    continue;
                }
                       
                if (strAttach.Length > 0) strAttach += "; ";
                strAttach += oMenuAttachment.Items[nI].Text;
            }
            
            if (strAttach.Length < 1) return;
                
            AddValue("Attach:", strAttach);
            
            // The two last controls are the label and the value box that AddValue has just added.
            Controls[Controls.Count - 2].ContextMenuStrip = oMenuAttachment;
            Controls[Controls.Count - 1].ContextMenuStrip = oMenuAttachment;
            // Leaves room for the save button: 134 + 3 × 8 = 158 pixels.
            Controls[Controls.Count - 1].Width -= toolButtonSaveAttachment.Width + (3 * m_nItemMarginLeft);

           
            toolStripButtons.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            toolStripButtons.Left = this.Width - toolButtonSaveAttachment.Width - 1;
            // Centres the strip vertically on the attachment row.
            toolStripButtons.Top = Controls[Controls.Count - 1].Top + (Controls[Controls.Count - 1].Height / 2) - (toolStripButtons.Height / 2);
               
            Controls.Add(toolStripButtons);
            toolStripButtons.BringToFront();
        }

        #endregion
        // Variables

        #region Variables

        int m_nItemMarginTop = 8;
        /// <summary>
        /// All values are pixel distances used to position each row.
        /// </summary>
        int m_nItemMarginLeft = 8;
        int m_nItemMarginRight = 8;
        int m_nItemMarginBetween = 1;
        int m_nItemHeight = 12;

        #endregion
    }
}
