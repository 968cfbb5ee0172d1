/*
 * The find box that a text view shows in a tool strip drop-down: the text to find, Match case,
 * Match whole word and Find Prev / Find Next. The search itself is the Searcher's: the host
 * subscribes its SearchGetPos, SearchGetLine and SearchDone events and FindText runs it with the
 * box's options. Enter or F3 finds forward, Shift with either finds backward.
 */
using System;
using System.Windows.Forms;

using SE.Classes.Strings;

namespace SE.Controls.Utilities
{
	public class TextSearchDropDown : UserControl
	{
		private StringSearcher m_oSearcher = new StringSearcher();

		public StringSearcher Searcher
		{
			get { return m_oSearcher; }
		}

		public string SearchText
		{
			get
			{
				if (null == comboBoxText.Text) return "";
				return comboBoxText.Text;
			}
			set { comboBoxText.Text = value; }
		}

		public TextSearchDropDown()
		{
			InitializeComponent();

			comboBoxText.KeyDown += OnKeyDown;
			checkBoxMatchCase.KeyDown += OnKeyDown;
			checkBoxMatchWhole.KeyDown += OnKeyDown;
		}

		public void FindText(bool bForward)
		{
			if (SearchText.Length < 1) return;

			// The history keeps each searched text once, the last one first.
			comboBoxText.Items.Remove(SearchText);
			comboBoxText.Items.Insert(0, SearchText);

			m_oSearcher.FindText(SearchText, !checkBoxMatchCase.Checked, checkBoxMatchWhole.Checked, bForward);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			comboBoxText.Select();
		}

		private void buttonFindPrev_Click(object sender, EventArgs e)
		{
			FindText(false);
		}

		private void buttonFindNext_Click(object sender, EventArgs e)
		{
			FindText(true);
		}

		private void OnKeyDown(object sender, KeyEventArgs e)
		{
			if ((e.KeyCode == Keys.Return || e.KeyCode == Keys.F3) && !e.Control && !e.Alt && !comboBoxText.DroppedDown)
			{
				e.SuppressKeyPress = true;
				e.Handled = true;
				FindText(!e.Shift);
			}
		}

		private void InitializeComponent()
		{
			this.labelText = new System.Windows.Forms.Label();
			this.comboBoxText = new System.Windows.Forms.ComboBox();
			this.checkBoxMatchCase = new System.Windows.Forms.CheckBox();
			this.checkBoxMatchWhole = new System.Windows.Forms.CheckBox();
			this.labelSeparator = new System.Windows.Forms.Label();
			this.buttonFindPrev = new System.Windows.Forms.Button();
			this.buttonFindNext = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.labelText.AutoSize = true;
			this.labelText.Location = new System.Drawing.Point(8, 13);
			this.labelText.Text = "Text";
			this.comboBoxText.Location = new System.Drawing.Point(42, 10);
			this.comboBoxText.Size = new System.Drawing.Size(188, 21);
			this.comboBoxText.TabIndex = 1;
			this.checkBoxMatchCase.AutoSize = true;
			this.checkBoxMatchCase.Location = new System.Drawing.Point(42, 41);
			this.checkBoxMatchCase.TabIndex = 2;
			this.checkBoxMatchCase.Text = "Match case";
			this.checkBoxMatchWhole.AutoSize = true;
			this.checkBoxMatchWhole.Location = new System.Drawing.Point(42, 60);
			this.checkBoxMatchWhole.TabIndex = 3;
			this.checkBoxMatchWhole.Text = "Match whole word";
			this.labelSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelSeparator.Location = new System.Drawing.Point(11, 85);
			this.labelSeparator.Size = new System.Drawing.Size(219, 2);
			this.buttonFindPrev.Location = new System.Drawing.Point(54, 96);
			this.buttonFindPrev.Size = new System.Drawing.Size(85, 23);
			this.buttonFindPrev.TabIndex = 4;
			this.buttonFindPrev.Text = "Find Prev";
			this.buttonFindPrev.Click += new System.EventHandler(this.buttonFindPrev_Click);
			this.buttonFindNext.Location = new System.Drawing.Point(145, 96);
			this.buttonFindNext.Size = new System.Drawing.Size(85, 23);
			this.buttonFindNext.TabIndex = 5;
			this.buttonFindNext.Text = "Find Next";
			this.buttonFindNext.Click += new System.EventHandler(this.buttonFindNext_Click);
			this.Controls.Add(this.labelText);
			this.Controls.Add(this.comboBoxText);
			this.Controls.Add(this.checkBoxMatchCase);
			this.Controls.Add(this.checkBoxMatchWhole);
			this.Controls.Add(this.labelSeparator);
			this.Controls.Add(this.buttonFindPrev);
			this.Controls.Add(this.buttonFindNext);
			this.Size = new System.Drawing.Size(240, 133);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label labelText;
		private System.Windows.Forms.ComboBox comboBoxText;
		private System.Windows.Forms.CheckBox checkBoxMatchCase;
		private System.Windows.Forms.CheckBox checkBoxMatchWhole;
		private System.Windows.Forms.Label labelSeparator;
		private System.Windows.Forms.Button buttonFindPrev;
		private System.Windows.Forms.Button buttonFindNext;
	}
}
