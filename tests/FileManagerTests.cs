using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SE.Explorer.Handlers;
using SE.Explorer.Tabs.Management.FileManager;
using SE.Explorer.Tabs.Management.FileManager.Panels;
using SE.Explorer.Tabs.Management.FileManager.Panels.List;
using SE.Explorer.Tabs.Management.FileManager.Panels.Sorting;
using Xunit;

public class FileManagerTests : IDisposable
{
    private readonly string m_strRoot = Path.Combine(Path.GetTempPath(), "fm-" + Guid.NewGuid().ToString("N"));
    private readonly Form m_oForm = new Form();
    private readonly FileManager m_oFileManager = new FileManager();

    public FileManagerTests()
    {
        Directory.CreateDirectory(Path.Combine(m_strRoot, "left", "sub"));
        Directory.CreateDirectory(Path.Combine(m_strRoot, "right"));
        File.WriteAllText(Path.Combine(m_strRoot, "left", "a.txt"), "aaaaaaaaaa");
        File.WriteAllText(Path.Combine(m_strRoot, "left", "b.log"), "b");
        File.WriteAllText(Path.Combine(m_strRoot, "left", "c.txt"), "ccccc");
        m_oFileManager.Dock = DockStyle.Fill;
        m_oForm.Controls.Add(m_oFileManager);
        m_oForm.Show();
        Load("<Window><Panel1><LastPath>" + Path.Combine(m_strRoot, "left") + "</LastPath></Panel1><Panel2><LastPath>" + Path.Combine(m_strRoot, "right") + "</LastPath></Panel2></Window>");
    }

    public void Dispose()
    {
        m_oForm.Dispose();
        Directory.Delete(m_strRoot, true);
    }

    private void Load(string strXml)
    {
        SE.Classes.Options oOptions = new SE.Classes.Options();
        oOptions.FromXmlString(strXml);
        m_oFileManager.OptionsLoad(oOptions);
        Pump();
    }

    private static void Pump()
    {
        for (int i = 0; i < 30; i++) { Application.DoEvents(); Thread.Sleep(20); }
    }

    private bool Key(Keys eKey)
    {
        bool bHandled = m_oFileManager.ProcessKeyDown(new KeyEventArgs(eKey));
        Pump();
        return bHandled;
    }

    private static ListViewFiles List(PanelHost oPanel)
    {
        return oPanel.ActivePanel.Controls.Find("listViewItems", true)[0] as ListViewFiles;
    }

    private static string[] Names(PanelHost oPanel)
    {
        return List(oPanel).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
    }

    private void Focus(string strName)
    {
        Assert.True(m_oFileManager.ActivePanel.ItemSetFocused(strName));
        Pump();
    }

    [Fact]
    public void StartOpensSavedFolderAndTabSwitchesPanel()
    {
        Assert.Equal(Path.Combine(m_strRoot, "left"), m_oFileManager.Panel1.Item.Names.FullName);
        Assert.Equal(new[] { "..", "sub", "a.txt", "b.log", "c.txt" }, Names(m_oFileManager.Panel1));
        Assert.Same(m_oFileManager.Panel1, m_oFileManager.ActivePanel);
        Key(Keys.Tab);
        Assert.Same(m_oFileManager.Panel2, m_oFileManager.ActivePanel);
    }

    [Fact]
    public void OptionsReloadedAfterTheDialog_ReachTheList()
    {
        SE.Explorer.Classes.Options oMain = SE.Explorer.Classes.Options.Main;
        bool bBold = oMain.FileManagerFoldersBold;
        try
        {
            oMain.FileManagerFoldersBold = !bBold;
            m_oFileManager.OptionsLoadDefaults();
            Assert.Equal(!bBold, List(m_oFileManager.Panel1).Items[1].Font.Bold);
        }
        finally
        {
            oMain.FileManagerFoldersBold = bBold;
        }
    }

    [Fact]
    public void NavigateIntoUpAndToTypedPath()
    {
        PanelHost oPanel = m_oFileManager.Panel1;
        Focus("sub");
        Key(Keys.Return);
        Assert.Equal(Path.Combine(m_strRoot, "left", "sub"), oPanel.Item.Names.FullName);
        Key(Keys.Back);
        Assert.Equal(Path.Combine(m_strRoot, "left"), oPanel.Item.Names.FullName);
        ToolStripTextBox oAddress = (m_oForm.Controls.Find("toolStripAddress", true)[0] as ToolStrip).Items["toolComboPath"] as ToolStripTextBox;
        oAddress.Focus();
        oAddress.Text = Path.Combine(m_strRoot, "missing");
        Key(Keys.Return);
        Assert.Equal(Path.Combine(m_strRoot, "left"), oPanel.Item.Names.FullName);
        oAddress.Text = Path.Combine(m_strRoot, "right");
        Key(Keys.Return);
        Assert.Equal(Path.Combine(m_strRoot, "right"), oPanel.Item.Names.FullName);
    }

    [Fact]
    public void EveryViewShowsTheSameFolder()
    {
        PanelHost oPanel = m_oFileManager.Panel1;
        foreach (ViewTypes eType in new[] { ViewTypes.ListNoIcons, ViewTypes.DetailsSize, ViewTypes.DetailsSizeAndAttributes, ViewTypes.ThumbnailsSmall, ViewTypes.ThumbnailsLarge, ViewTypes.ListWithIcons })
        {
            oPanel.Type = eType;
            Pump();
            Assert.Equal(eType, List(oPanel).Type);
            Assert.Equal(5, List(oPanel).Items.Count);
        }
        oPanel.Type = ViewTypes.TreeSimple;
        Pump();
        Assert.IsType<PanelItemListTree>(oPanel.ActivePanel);
        Assert.Equal(Path.Combine(m_strRoot, "left"), oPanel.Item.Names.FullName);
        Assert.Contains("a.txt", Names(oPanel));
    }

    [Fact]
    public void SortKeepsFoldersFirst()
    {
        PanelHost oPanel = m_oFileManager.Panel1;
        oPanel.SortType = SortTypes.SizeDesc;
        Pump();
        Assert.Equal(new[] { "..", "sub", "a.txt", "c.txt", "b.log" }, Names(oPanel));
        oPanel.SortType = SortTypes.NameDesc;
        Pump();
        Assert.Equal(new[] { "..", "sub", "c.txt", "b.log", "a.txt" }, Names(oPanel));
    }

    [Fact]
    public void NewFolderAndNewTextFile()
    {
        Key(Keys.F7);
        Key(Keys.F7);
        Assert.True(Directory.Exists(Path.Combine(m_strRoot, "left", "New Folder")));
        Assert.True(Directory.Exists(Path.Combine(m_strRoot, "left", "New Folder 1")));
        ToolStripItem oNew = (m_oForm.Controls.Find("toolStripCommands", true)[0] as ToolStrip).Items["toolButonCommandNew"];
        ((oNew as ToolStripDropDownButton).DropDownItems["toolButonCommandNewTextFile"]).PerformClick();
        Assert.Equal(0, new FileInfo(Path.Combine(m_strRoot, "left", "New Text File.txt")).Length);
    }

    [Fact]
    public void RenameRequestsTheFocusedFileAndRefreshShowsANewFile()
    {
        string strRenamed = null;
        RequestFileRenameHandler oHandler = s => strRenamed = s;
        EventsManager.Main.RequestFileRename += oHandler;
        try
        {
            Focus("b.log");
            Key(Keys.F2);
        }
        finally
        {
            EventsManager.Main.RequestFileRename -= oHandler;
        }
        Assert.Equal(Path.Combine(m_strRoot, "left", "b.log"), strRenamed);

        File.WriteAllText(Path.Combine(m_strRoot, "left", "d.txt"), "d");
        (m_oForm.Controls.Find("toolStripCommands", true)[0] as ToolStrip).Items["toolButonCommandRefresh"].PerformClick();
        Pump();
        Assert.Contains("d.txt", Names(m_oFileManager.Panel1));

        // a row chosen after that stays chosen on the next refresh
        ListViewFiles oList = List(m_oFileManager.Panel1);
        oList.SelectedIndex = Array.IndexOf(Names(m_oFileManager.Panel1), "c.txt");
        (m_oForm.Controls.Find("toolStripCommands", true)[0] as ToolStrip).Items["toolButonCommandRefresh"].PerformClick();
        Pump();
        Assert.Equal("c.txt", oList.SelectedItems[0].Text);
    }

    [Fact]
    public void PlusMarksTheFilesOfTheFocusedFilesExtension()
    {
        File.WriteAllText(Path.Combine(m_strRoot, "left", "notes"), "n");
        (m_oForm.Controls.Find("toolStripCommands", true)[0] as ToolStrip).Items["toolButonCommandRefresh"].PerformClick();
        Pump();
        Focus("notes");
        Key(Keys.Add);
        Assert.StartsWith("1 : ", m_oFileManager.Panel1.ActivePanel.Controls.Find("labelStatusSelectionInfo", true)[0].Text);
    }

    [Fact]
    public void MarkedFilesAreCopiedToTheOtherPanel()
    {
        List<string> arrSources = null;
        string strTarget = null;
        RequestFilesCopyHandler oHandler = (s, t) => { arrSources = s; strTarget = t; };
        EventsManager.Main.RequestFilesCopy += oHandler;
        try
        {
            Focus("a.txt");
            Key(Keys.Insert);
            Key(Keys.Insert);
            Assert.StartsWith("2 : ", m_oFileManager.Panel1.ActivePanel.Controls.Find("labelStatusSelectionInfo", true)[0].Text);
            Key(Keys.F5);
        }
        finally
        {
            EventsManager.Main.RequestFilesCopy -= oHandler;
        }
        Assert.Equal(new[] { Path.Combine(m_strRoot, "left", "a.txt"), Path.Combine(m_strRoot, "left", "b.log") }, arrSources);
        Assert.Equal(Path.Combine(m_strRoot, "right"), strTarget);
    }

    [Fact]
    public void SelectedFileOpensItsFolderInTheMainWindowsFileManager()
    {
        using (SE.Explorer.Forms.FormMain oMain = new SE.Explorer.Forms.FormMain())
        {
            oMain.Show();
            Pump();
            FileManager oFileManager = oMain.ExplorerWindows.CurrentWindow as FileManager;
            EventsManager.Main.SelectItem("", SE.IO.Common.AppendPath(Path.Combine(m_strRoot, "right")), true);
            Pump();
            Assert.Equal(Path.Combine(m_strRoot, "right"), oFileManager.ActivePanel.Item.Names.FullName);
            EventsManager.Main.SelectItem("unknown", SE.IO.Common.AppendPath(Path.Combine(m_strRoot, "left", "c.txt")), true);
            Pump();
            string strFocused = "";
            oFileManager.ActivePanel.ItemGetFocused(ref strFocused);
            Assert.Equal(Path.Combine(m_strRoot, "left", "c.txt"), strFocused);
        }
    }

    [Fact]
    public void OptionsRoundTrip()
    {
        m_oFileManager.Panel2.Type = ViewTypes.DetailsSize;
        Key(Keys.Tab);
        SE.Classes.Options oOptions = new SE.Classes.Options();
        oOptions.FromXmlString("<Window/>");
        m_oFileManager.OptionsSave(oOptions);

        using (FileManager oRestored = new FileManager())
        {
            m_oForm.Controls.Add(oRestored);
            oRestored.OptionsLoad(oOptions);
            Pump();
            Assert.Equal(Path.Combine(m_strRoot, "left"), oRestored.Panel1.Item.Names.FullName);
            Assert.Equal(Path.Combine(m_strRoot, "right"), oRestored.Panel2.Item.Names.FullName);
            Assert.Equal(ViewTypes.DetailsSize, oRestored.Panel2.Type);
            Assert.Same(oRestored.Panel2, oRestored.ActivePanel);
        }
    }

    [Fact]
    public void FileSourcesListShowsCheckedNamesOrFullPaths()
    {
        using (SE.Explorer.Forms.Operations.ViewFileSources oView = new SE.Explorer.Forms.Operations.ViewFileSources())
        {
            string strFolder = Path.Combine(m_strRoot, "left", "sub") + Path.DirectorySeparatorChar;
            oView.ListView.Create(new List<string> { Path.Combine(m_strRoot, "left", "a.txt"), strFolder });
            Assert.Equal(new[] { "a.txt", "sub" }, oView.ListView.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.All(oView.ListView.Items.Cast<ListViewItem>(), i => Assert.True(i.Checked));

            oView.ListView.ShowLongPaths = true;
            oView.ListView.ItemsSelectInvert();
            Assert.Equal(Path.Combine(m_strRoot, "left", "sub"), oView.ListView.Items[1].Text);
            Assert.All(oView.ListView.Items.Cast<ListViewItem>(), i => Assert.False(i.Checked));
        }
    }
}
