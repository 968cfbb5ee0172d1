using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using SE.Explorer.Handlers;
using SE.Controls.Explorer.ShellContextMenu;
using SE.Explorer.Forms;

namespace SE.Explorer.Plugins
{
public class PluginsMenu
{
// ============================================================================
/// <summary>
/// Creates the plug-ins menu.
/// </summary>
/// <param name="strWindowID">Window ID.</param>
/// <param name="oMenuItems">The menu items.</param>
/// <param name="strFullPath">Full path.</param>
/// <returns></returns>
public static bool CreatePluginsMenu(string strWindowID, ToolStripItemCollection oMenuItems, string strFullPath)
{
try
	{
	// Clear old stuff first ...
	PluginsMenu.ClearPluginsMenu(oMenuItems);

	// Determine if this is a directory or a file ...
	bool bIsFile = File.Exists(strFullPath);
	bool bIsDirectory = Directory.Exists(strFullPath);

	// Get the plug-ins for this file or folder and add them ...
	if(bIsFile)
		{
		// Get a list of all the available plug-ins ...
		Plugins oPluginsRaw = null;
		EventsManager.Main.GetPlugins(ref oPluginsRaw);
		if(null == oPluginsRaw)
			return false;

		// Get the view(s) for this particular file ...
		Plugin oViewPlugins = null;
		if(!oPluginsRaw.GetPluginsByPath(strFullPath, ref oViewPlugins))
			return false;

		// Add the plug-ins for this file to the menu ...
		for(int i = 0; i < oViewPlugins.Count; i++)
			{
			if(null == oViewPlugins[i])
				continue;

			if(oViewPlugins[i].Name.Length < 1 || oViewPlugins[i].Type.Length < 1)
				continue;

			// Create a menu plug-in entry ...
			ToolStripMenuItem oPluginMenuItem = new ToolStripMenuItem(oViewPlugins[i].Name);

			// Set the context information for this plug-in entry ...
			oPluginMenuItem.Tag = new PluginsMenuTag(strWindowID,
			    oViewPlugins[i].Type, strFullPath);

			// Add event handlers for this plug-in entry ...
			oPluginMenuItem.Click += new EventHandler(PluginsMenu_Click);

			// Add the plug-in
			oMenuItems.Add(oPluginMenuItem);
			}
		}

	// Add the default views ...
	if(bIsFile || bIsDirectory)
		{
		// If this is not a root then add its 'contextual menu' bit
		if(strFullPath.Length > 3)
			{
			if(oMenuItems.Count > 0)
				oMenuItems.Add(new ToolStripSeparator());

			// If this is a file, then add the 'custom type view ...' entry ...
			if(bIsFile)
				{
				ToolStripMenuItem oCustomTypeMenuItem = new ToolStripMenuItem("Custom View...");

				// Set the context information for this plug-in entry ...
				oCustomTypeMenuItem.Tag = new PluginsMenuTag(strWindowID, "", strFullPath);

				// Add event handlers for this plug-in entry ...
				oCustomTypeMenuItem.Click += new EventHandler(PluginsMenu_ShellViewClicked);

				// Add the custom item
				oMenuItems.Add(oCustomTypeMenuItem);
				}

			// Add the standard shell context menu entry ...
				{
				ToolStripMenuItem oShellContextMenu = new ToolStripMenuItem("System Menu");

				oShellContextMenu.DropDown = new ToolStripDropDown();
				oShellContextMenu.DropDown.Items.Add("");
				oShellContextMenu.DropDown.AutoSize = false;
				oShellContextMenu.DropDown.Size = new Size(0, 0);

				// Set the context information for this plug-in entry ...
				oShellContextMenu.Tag = new PluginsMenuTag(strWindowID,
				    "SE.Controls.Explorer.ShellContextMenu.ShellContextMenu",
					strFullPath);

				// Add event handlers for this plug-in entry ...
				oShellContextMenu.DropDownOpening += new EventHandler(PluginsMenu_ShellMenuOpening);
				oShellContextMenu.Click += new EventHandler(PluginsMenu_ShellMenuClicked);

				// Add the menu
				oMenuItems.Add(oShellContextMenu);
				}
			}

		// Add the 'properties' entry ...
			{
			if(oMenuItems.Count > 0)
				oMenuItems.Add(new ToolStripSeparator());

			ToolStripMenuItem oPluginMenuItem = new ToolStripMenuItem("Properties");

			// Set the context information for this plug-in entry ...
			oPluginMenuItem.Tag = new PluginsMenuTag(strWindowID,
			    "SE.Explorer.Tabs.View.Properties.ViewProperties", 
				strFullPath);

			// Add event handlers for this plug-in entry ...
			oPluginMenuItem.Click += new EventHandler(PluginsMenu_Click);

			// Add the plug-in
			oMenuItems.Add(oPluginMenuItem);
			}
		}

	return true;
	}
catch{}
return false;
} // CreatePluginsMenu

// ============================================================================
/// <summary>
/// Creates a plug-ins window.
/// </summary>
/// <param name="strWindowID">Window ID.</param>
/// <param name="strFullPath">Full path.</param>
/// <returns></returns>
public static bool CreatePluginsWindow(string strWindowID, string strFullPath)
{
FormNavigate oFormNavigate = null;
try
	{
	oFormNavigate = new FormNavigate();
	oFormNavigate.SetTitle("View");

	// Determine if this is a directory or a file ...
	bool bIsFile = File.Exists(strFullPath);
	bool bIsDirectory = Directory.Exists(strFullPath);

	// Get the plug-ins for this file or folder and add them ...
	if(bIsFile)
		{
		// Get a list of all the available plug-ins ...
		Plugins oPluginsRaw = null;
		EventsManager.Main.GetPlugins(ref oPluginsRaw);
		if(null == oPluginsRaw)
			return false;

		// Get the view(s) for this particular file ...
		Plugin oViewPlugins = null;
		if(!oPluginsRaw.GetPluginsByPath(strFullPath, ref oViewPlugins))
			return false;

		// Add the plug-ins for this file to the menu ...
		for(int i = 0; i < oViewPlugins.Count; i++)
			{
			if(null == oViewPlugins[i])
				continue;

			if(oViewPlugins[i].Name.Length < 1 || oViewPlugins[i].Type.Length < 1)
				continue;

			// Create a menu plug-in entry ...
			ToolStripMenuItem oPluginMenuItem = new ToolStripMenuItem(oViewPlugins[i].Name);

			// Set the context information for this plug-in entry ...
			oPluginMenuItem.Tag = new PluginsMenuTag(strWindowID,
			    oViewPlugins[i].Type, strFullPath);

			// Add the plug-in
			oFormNavigate.AddItem(oPluginMenuItem);
			}
		}

	// Add the default views ...
	if(bIsFile || bIsDirectory)
		{
		// Add the 'properties' entry ...
			{
			ToolStripMenuItem oPluginMenuItem = new ToolStripMenuItem("Properties");

			// Set the context information for this plug-in entry ...
			oPluginMenuItem.Tag = new PluginsMenuTag(strWindowID,
			    "SE.Explorer.Tabs.View.Properties.ViewProperties", 
				strFullPath);

			// Add the plug-in
			oFormNavigate.AddItem(oPluginMenuItem);
			}
		}

	// Cancelled?
	if(oFormNavigate.ShowDialog() != DialogResult.OK)
		return false;

	// Load the selected view
	PluginsMenu.PluginsMenu_Click(oFormNavigate.SelectedObject, null);

	return true;
	}
catch{}
finally
	{
	if(null != oFormNavigate)
		oFormNavigate.Dispose();
	}
return false;
} // CreatePluginsWindow

// ============================================================================
/// <summary>
/// Clears the plug-ins menu.
/// </summary>
/// <param name="oMenuItems">The menu items.</param>
/// <returns></returns>
protected static bool ClearPluginsMenu(ToolStripItemCollection oMenuItems)
{
try
	{
	// Remove the event handlers for the plug-in entries ...
	for(int i = 0; i < oMenuItems.Count; i++)
		oMenuItems[i].Click -= new EventHandler(PluginsMenu_Click);

	// Clear the menu ...
	oMenuItems.Clear();

	return true;
	}
catch{}
return false;
} // ClearPluginsMenu

// ============================================================================
// EVENTS - ITEM
// ============================================================================
/// <summary>
/// Occurs when the shell menu is opening.
/// </summary>
/// <param name="sender">The sender.</param>
/// <param name="e">The event data.</param>
protected static void PluginsMenu_ShellMenuOpening(object sender, EventArgs e)
{
PluginsMenu.PluginsMenu_ShellMenuClicked(sender, e);
} // PluginsMenu_ShellMenuOpening

// ============================================================================
/// <summary>
/// Occurs when the shell menu is clicked.
/// </summary>
/// <param name="sender">The sender.</param>
/// <param name="e">The event data.</param>
protected static void PluginsMenu_ShellMenuClicked(object sender, EventArgs e)
{
try
	{
	if(null == sender)
		return;

	if(!sender.GetType().Equals(typeof(ToolStripMenuItem)))
		return;

	ToolStripMenuItem oItem = sender as ToolStripMenuItem;
	if(null == oItem)
		return;

	if(null == oItem.Tag)
		return;

	if(!oItem.Tag.GetType().Equals(typeof(PluginsMenuTag)))
		return;

	PluginsMenuTag oPluginTag = oItem.Tag as PluginsMenuTag;
	if(null == oPluginTag)
		return;

	string strType = oPluginTag.PluginType;
	if(null == strType || strType.Length < 1)
		return;

	string strFullName = oPluginTag.FullName;
	if(null == strFullName || strFullName.Length < 1)
		return;

	Rectangle oItemRectangle = oItem.Owner.RectangleToScreen(oItem.Bounds);
	Point aMenuLocation = new Point(oItemRectangle.Right, oItemRectangle.Top - 2);

	// Shell menu ...
	ShellContextMenu oShellContextMenu = new ShellContextMenu();

	// File?
	if(File.Exists(strFullName))
		{
		FileInfo[] arrFileInfo = new FileInfo[1];
		arrFileInfo[0] = new FileInfo(strFullName);
		oShellContextMenu.ShowContextMenu(arrFileInfo, aMenuLocation);
		}
	// Folder?
	else if(Directory.Exists(strFullName))
		{
		DirectoryInfo[] arrDirInfo = new DirectoryInfo[1];
		arrDirInfo[0] = new DirectoryInfo(strFullName);
		oShellContextMenu.ShowContextMenu(arrDirInfo, aMenuLocation);
		}
	}
catch{}
} // PluginsMenu_ShellMenuClicked

// ============================================================================
/// <summary>
/// Occurs when the custom shell view is clicked.
/// </summary>
/// <param name="sender">The sender.</param>
/// <param name="e">The event data.</param>
protected static void PluginsMenu_ShellViewClicked(object sender, EventArgs e)
{
try
	{
	if(null == sender)
		return;

	if(!sender.GetType().Equals(typeof(ToolStripMenuItem)))
		return;

	ToolStripMenuItem oItem = sender as ToolStripMenuItem;
	if(null == oItem)
		return;

	if(null == oItem.Tag)
		return;

	if(!oItem.Tag.GetType().Equals(typeof(PluginsMenuTag)))
		return;

	PluginsMenuTag oPluginTag = oItem.Tag as PluginsMenuTag;
	if(null == oPluginTag)
		return;

	string strFullName = oPluginTag.FullName;
	if(null == strFullName || strFullName.Length < 1)
		return;

	SE.IO.File.ShellOperations.ShowOpenAsDialog(strFullName);
	}
catch{}
} // PluginsMenu_ShellViewClicked

// ============================================================================
/// <summary>
/// Occurs when the plug-ins menu is clicked.
/// </summary>
/// <param name="sender">The sender.</param>
/// <param name="e">The event data.</param>
protected static void PluginsMenu_Click(object sender, EventArgs e)
{
try
	{
	if(null == sender)
		return;

	if(!sender.GetType().Equals(typeof(ToolStripMenuItem)))
		return;

	ToolStripMenuItem oItem = sender as ToolStripMenuItem;
	if(null == oItem)
		return;

	if(null == oItem.Tag)
		return;

	if(!oItem.Tag.GetType().Equals(typeof(PluginsMenuTag)))
		return;

	PluginsMenuTag oPluginTag = oItem.Tag as PluginsMenuTag;
	if(null == oPluginTag)
		return;

	string strType = oPluginTag.PluginType;
	if(null == strType || strType.Length < 1)
		return;

	string strFullName = oPluginTag.FullName;
	if(null == strFullName || strFullName.Length < 1)
		return;

	EventsManager.Main.ShowView(oPluginTag.WindowID, strFullName, strType);
	}
catch{}
} // PluginsMenu_Click

// ============================================================================
/// <summary>
/// Private data used with plugin context menus.
/// </summary>
protected class PluginsMenuTag
{
/// <summary>
/// Gets the window ID.
/// </summary>
/// <value>The window ID.</value>
public string WindowID { get { return this.m_strWindowID; } }

/// <summary>
/// Gets the plugin type.
/// </summary>
/// <value>The plugin type.</value>
public string PluginType { get { return this.m_strPluginType; } }

/// <summary>
/// Gets the full name.
/// </summary>
/// <value>The full name.</value>
public string FullName { get { return this.m_strFullName; } }
private string m_strWindowID = "";
private string m_strPluginType = "";
private string m_strFullName = "";

/// <summary>
/// Initializes a new instance of the <see cref="T:PluginsMenuTag"/> class.
/// </summary>
/// <param name="strWindowID">Window ID.</param>
/// <param name="strType">plugin type.</param>
/// <param name="strFullName">Full name.</param>
public PluginsMenuTag(string strWindowID, string strType, string strFullName)
{
this.m_strWindowID = strWindowID;
this.m_strPluginType = strType;
this.m_strFullName = strFullName;
} // PluginsMenuTag
} // PluginsMenuTag
} // PluginsMenu
}
