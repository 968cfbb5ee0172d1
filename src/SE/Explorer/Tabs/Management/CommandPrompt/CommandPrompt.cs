/*
 * Hosts the command-prompt view in an explorer tab, connects the toolbar's font, size, bold,
 * word-wrap and color-scheme controls to it, and persists both the session text and those choices.
 * Each toolbar handler stores its choice in Options.Main and then applies it to the view.
 * OptionsLoadDefaults can therefore replay stored settings by setting control values and calling
 * the same handlers. OptionsLoad and OptionsSave keep the view's text in a "CommandPrompt"
 * sub-section of the given options root and let the view read and write its own values there. The
 * view is closed by Close, when the handle is destroyed, and whenever the window becomes hidden.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SE.Explorer.Classes;
using SE.Explorer.Controls;

namespace SE.Explorer.Tabs.Management.CommandPrompt
{
    public partial class CommandPrompt : ExplorerWindow
    {
        /// <summary>
        /// Scheme identifiers stored in Options.Main.CommandPromptColorScheme. SetColorScheme
        /// matches these exact values, so a stored number outside 1–3 unchecks all three menu items
        /// and leaves the view's colors as they were.
        /// </summary>
        private const int                       c_nColorSchemeWindows = 1;
        private const int                       c_nColorSchemeDosWhite = 2;
        private const int                       c_nColorSchemeDosGreen = 3;

        /// <summary>
        /// Written only by SetColorScheme, which always writes Options.Main at the same time.
        /// </summary>
        private int                             m_nColorScheme = c_nColorSchemeWindows;

        public CommandPrompt()
        {
            InitializeComponent();
        }

        public  override bool                   CanClose
        {
            get {return true;}
        }

        public  override string                 WindowName
        {
            get {return "CommandPrompt";}
        }

        public  override string                 FullPath
        {
            get {return "";}
        }

        public  override string                 TitleText
        {
            get {return "Command Prompt";}
        }

        public  override string                 TitleTooltip
        {
            get {return "Command Prompt Emulator";}
        }

        public  override Image                  TitleImage
        {
            get {return global::SE.Controls.Properties.Resources.CommandPrompt16;}
        }

        /// <summary>
        /// Applies the scheme first, then word wrap, then the font settings, with bold last. Font
        /// name and size reach the view only through the combo boxes' SelectedIndexChanged
        /// handlers. With DropDownList style, assigning Text changes the selection only when the
        /// stored string matches a list item.
        /// </summary>
        public override bool                    OptionsLoadDefaults()
        {
            SetColorScheme(Options.Main.CommandPromptColorScheme);

            toolButtonWordWrap.Checked                                          = Options.Main.CommandPromptWordWrap;
            // Assigning Checked does not raise Click, so the handler is called directly to push
            // the value into the view. It reads neither sender nor e, so passing nulls is fine.
            toolButtonWordWrap_Click(null,null);

            toolComboFont.Text                                                  = Options.Main.CommandPromptFontName;
            toolComboSize.Text                                                  = Options.Main.CommandPromptFontSize;
            toolButtonBold.Checked                                              = Options.Main.CommandPromptFontBold;
            toolButtonBold_Click(null,null);

            return true;
        }

        /// <summary>
        /// Clear, WriteText and PrintPrompt rebuild the view as the saved transcript (empty when
        /// "Text" is absent) followed by a fresh prompt. This happens before the view reads its own
        /// values from the same sub-section.
        /// </summary>
        public override bool                    OptionsLoad(global::SE.Classes.Options oOptionsRoot)
        {
            base.OptionsLoad(oOptionsRoot);

            global::SE.Classes.Options          oOptions;

            oOptions                                                             = oOptionsRoot.GetOptions("CommandPrompt");

            viewCommandPrompt1.Focus();
            viewCommandPrompt1.Clear();
            viewCommandPrompt1.WriteText(oOptions.GetValue("Text",""));
            viewCommandPrompt1.PrintPrompt();
            viewCommandPrompt1.OptionsLoad(oOptions);

            return true;
        }

        /// <summary>
        /// Saves the whole visible text, prompt included, under "Text" so that OptionsLoad can
        /// restore it.
        /// </summary>
        public override bool                    OptionsSave(global::SE.Classes.Options oOptionsRoot)
        {
            base.OptionsSave(oOptionsRoot);

            global::SE.Classes.Options          oOptions;

            oOptions                                                             = oOptionsRoot.GetOptions("CommandPrompt");
            oOptions.SetValue("Text",viewCommandPrompt1.Text);

            viewCommandPrompt1.OptionsSave(oOptions);

            return true;
        }

        public override bool                    Close()
        {
            viewCommandPrompt1.Close();
            return true;
        }

        public override bool                    SetFocus()
        {
            viewCommandPrompt1.Focus();
            return true;
        }

        /// <summary>
        /// Closes the view before the base handling runs, so it is shut down whenever this control
        /// loses its window handle, not only on an explicit Close.
        /// </summary>
        protected override void                 OnHandleDestroyed(EventArgs e)
        {
            viewCommandPrompt1.Close();
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Runs on both show and hide. It always refocuses and scrolls to the caret, but closes the
        /// view only when the control has become invisible.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            viewCommandPrompt1.Focus();
            viewCommandPrompt1.ScrollToCaret();
            if(!Visible) viewCommandPrompt1.Close();
        }

        /// <summary>
        /// Only the family changes; the point size and style are copied from the current font.
        /// </summary>
        private void toolComboFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            Options.Main.CommandPromptFontName                                  = toolComboFont.Text;
            viewCommandPrompt1.Font                                             = new Font(toolComboFont.Text, viewCommandPrompt1.Font.SizeInPoints, viewCommandPrompt1.Font.Style);
        }

        /// <summary>
        /// Parses with invariant culture. For example, "14" becomes a 14-point font that keeps the
        /// current family and style. Text that is not an integer returns before anything is stored
        /// or applied.
        /// </summary>
        private void toolComboSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            int                                 nSize   = 0;

            if(!int.TryParse(toolComboSize.Text,System.Globalization.NumberStyles.Integer,System.Globalization.NumberFormatInfo.InvariantInfo,out nSize)) return;

            Options.Main.CommandPromptFontSize                                  = toolComboSize.Text;
            viewCommandPrompt1.Font                                             = new Font(viewCommandPrompt1.Font.FontFamily, nSize, viewCommandPrompt1.Font.Style);
        }

        /// <summary>
        /// Rebuilds the font from the current one, so the family and size are kept. Unchecking sets
        /// the style to Regular, which also drops any other style bits.
        /// </summary>
        private void toolButtonBold_Click(object sender, EventArgs e)
        {
            Options.Main.CommandPromptFontBold                                  = toolButtonBold.Checked;

            if(toolButtonBold.Checked) viewCommandPrompt1.Font                  = new Font(viewCommandPrompt1.Font, FontStyle.Bold);
            else                       viewCommandPrompt1.Font                  = new Font(viewCommandPrompt1.Font, FontStyle.Regular);
        }

        /// <summary>
        /// The selection start and length are captured before WordWrap changes and written back
        /// afterwards. The view's MoveCaretToEndOfText is then called.
        /// </summary>
        private void toolButtonWordWrap_Click(object sender, EventArgs e)
        {
            Options.Main.CommandPromptWordWrap                                  = toolButtonWordWrap.Checked;

            int                                 nSelectionStart                 = viewCommandPrompt1.SelectionStart;
            int                                 nSelectionLength                = viewCommandPrompt1.SelectionLength;

            viewCommandPrompt1.WordWrap                                         = toolButtonWordWrap.Checked;

            viewCommandPrompt1.SelectionStart                                   = nSelectionStart;
            viewCommandPrompt1.SelectionLength                                  = nSelectionLength;
            viewCommandPrompt1.MoveCaretToEndOfText();
        }

        private void toolButtonColorSchemeWindows_Click(object sender, EventArgs e)
        {
            SetColorScheme(c_nColorSchemeWindows);
        }

        private void toolButtonColorSchemeDOSWhite_Click(object sender, EventArgs e)
        {
            SetColorScheme(c_nColorSchemeDosWhite);
        }

        private void toolButtonColorSchemeDOSGreen_Click(object sender, EventArgs e)
        {
            SetColorScheme(c_nColorSchemeDosGreen);
        }

        /// <summary>
        /// Stores the choice, checks exactly the matching menu item and sets the colors. For
        /// example, 2 checks only "DOS (Black-White)" and gives white text on black. The Windows
        /// scheme uses the system window colors, so it follows the current theme.
        /// </summary>
        private void SetColorScheme(int nColorScheme)
        {
            Options.Main.CommandPromptColorScheme                               = nColorScheme;

            m_nColorScheme                                                      = nColorScheme;
            toolButtonColorSchemeWindows.Checked                                = nColorScheme == c_nColorSchemeWindows;
            toolButtonColorSchemeDOSWhite.Checked                               = nColorScheme == c_nColorSchemeDosWhite;
            toolButtonColorSchemeDOSGreen.Checked                               = nColorScheme == c_nColorSchemeDosGreen;

            if(nColorScheme == c_nColorSchemeWindows)
            {
                viewCommandPrompt1.BackColor                                    = SystemColors.Window;
                viewCommandPrompt1.ForeColor                                    = SystemColors.WindowText;
            }
            else if(nColorScheme == c_nColorSchemeDosWhite)
            {
                viewCommandPrompt1.BackColor                                    = Color.Black;
                viewCommandPrompt1.ForeColor                                    = Color.White;
            }
            else if(nColorScheme == c_nColorSchemeDosGreen)
            {
                viewCommandPrompt1.BackColor                                    = Color.Black;
                viewCommandPrompt1.ForeColor                                    = Color.LawnGreen;
            }
        }
    }
}
