/*
 * Full-screen slideshow of the image view: shows Items from SelectedIndex on, one image every
 * three seconds, wrapping at the end. Left / Right step back and forth, Escape or a click ends the
 * show. SelectedIndex is then the image shown last, which the image view selects in its list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SE.Explorer.Tabs.View.Image
{
	public class FormSlideshow : Form
	{
		private List<string> m_oItems = new List<string>();
		private int m_nSelectedIndex = -1;
		private SE.Controls.PictureBox pictureBox1 = new SE.Controls.PictureBox();
		private Timer timerNext = new Timer();

		public List<string> Items
		{
			get { return m_oItems; }
		}

		public int SelectedIndex
		{
			get { return m_nSelectedIndex; }
			set { m_nSelectedIndex = value; }
		}

		public FormSlideshow()
		{
			FormBorderStyle = FormBorderStyle.None;
			WindowState = FormWindowState.Maximized;
			StartPosition = FormStartPosition.Manual;
			Bounds = Screen.PrimaryScreen.Bounds;
			ShowInTaskbar = false;
			KeyPreview = true;
			BackColor = Color.Black;
			Text = "Slideshow";

			pictureBox1.Dock = DockStyle.Fill;
			pictureBox1.BackColor = Color.Black;
			pictureBox1.MouseClick += new MouseEventHandler(pictureBox1_MouseClick);
			Controls.Add(pictureBox1);

			timerNext.Interval = 3000;
			timerNext.Tick += new EventHandler(timerNext_Tick);
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			if (m_nSelectedIndex < 0 || m_nSelectedIndex >= m_oItems.Count) m_nSelectedIndex = 0;
			ShowImage(m_nSelectedIndex);
			timerNext.Start();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			timerNext.Stop();
			pictureBox1.Close();
			base.OnFormClosed(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			if (e.KeyCode == Keys.Escape) Close();
			else if (e.KeyCode == Keys.Left) ShowImage(m_nSelectedIndex - 1);
			else if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Space) ShowImage(m_nSelectedIndex + 1);
		}

		private void pictureBox1_MouseClick(object sender, MouseEventArgs e)
		{
			Close();
		}

		private void timerNext_Tick(object sender, EventArgs e)
		{
			ShowImage(m_nSelectedIndex + 1);
		}

		private void ShowImage(int nIndex)
		{
			if (m_oItems.Count < 1) return;

			m_nSelectedIndex = (nIndex + m_oItems.Count) % m_oItems.Count;
			pictureBox1.Open(m_oItems[m_nSelectedIndex]);
			pictureBox1.Invalidate();
		}
	}
}
