/*
 * Shows a file's dependencies as a tree. AddAssembly first tries to load the file as a managed
 * assembly and recursively adds its referenced assemblies, resolving each by full name in the GAC
 * and then in the folder of the last added file. If that load fails, it asks
 * ExplorerCore.Main.GetDepends for a dependency list and recurses through that instead. Items are
 * built in a TreeItemList and handed to the control in one step, each tagged with a TreeNodeTag
 * holding name, path, location and, for resolved managed assemblies, the loaded Assembly.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;

namespace SE.Controls.DependencyWalker
{
    public class ViewDependencies : TreeView
    {
        /// <summary>
        /// Values are not image indexes; AddAssemblyNET maps Unknown, Bin, Gac and Com to images 0,
        /// 1, 2 and 3.
        /// </summary>
        public enum AssemblyLocation
        {
            Unknown = 0,
            Gac = 1,
            Bin = 2,
            Com = 4
        }

        /// <summary>
        /// Stored as each tree item's Tag. Only the constructor taking an Assembly sets Assembly,
        /// and AddAssemblyNET expands references only for nodes that have one.
        /// </summary>
        public class TreeNodeTag
        {
            public string Name = "";
            public string FullName = "";
            public string Path = "";
            public AssemblyLocation Location = AssemblyLocation.Unknown;
            public Assembly Assembly = null;

            public TreeNodeTag(Assembly oAssembly, string sPath, AssemblyLocation eLocation)
            {
                Name = oAssembly.GetName().Name;
                FullName = oAssembly.GetName().FullName;
                Path = sPath;
                Location = eLocation;
                Assembly = oAssembly;
            }

            public TreeNodeTag(AssemblyName oName, string sPath, AssemblyLocation eLocation)
            {
                Name = oName.Name;
                FullName = oName.FullName;
                Path = sPath;
                Location = eLocation;
            }

            public TreeNodeTag(string sName, string sFullName, string sPath, AssemblyLocation eLocation)
            {
                Name = sName;
                FullName = sFullName;
                Path = sPath;
                Location = eLocation;
            }
        }

        /// <summary>
        /// Set by AddAssembly before any lookup; AssemblyInBin probes only this folder for
        /// referenced assemblies.
        /// </summary>
        private string m_sLastAssemblyFolder = "";
        private ImageList m_oImageList = new ImageList();

        public ViewDependencies()
        {
            m_oImageList.ColorDepth = ColorDepth.Depth24Bit;
            m_oImageList.ImageSize = new Size(16, 16);
            m_oImageList.TransparentColor = Color.Magenta;
            // The order fixes the indexes 0 to 3 used when tagging items; only index 2 uses the
            // DependsGac resource.
            m_oImageList.Images.Add(SE.Controls.Properties.Resources.DependsUnk);
            m_oImageList.Images.Add(SE.Controls.Properties.Resources.DependsUnk);
            m_oImageList.Images.Add(SE.Controls.Properties.Resources.DependsGac);
            m_oImageList.Images.Add(SE.Controls.Properties.Resources.DependsUnk);
            HideSelection = false;
            FullRowSelect = true;

            ImageList = m_oImageList;
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            // Selecting on every click, right-click included, keeps SelectedNode on the node under
            // the mouse, which a TreeView doesn't do for right-clicks by itself.
            base.OnNodeMouseClick(e);

            if (null == e.Node)
                return;

            SelectedNode = e.Node;
        }

        public bool AddAssembly(string sFilePath)
        {
            try
            {
                SE.Controls.Tree.TreeItemList oItems = new SE.Controls.Tree.TreeItemList();

                m_sLastAssemblyFolder = System.IO.Path.GetDirectoryName(sFilePath);

                // A file that Assembly.LoadFrom rejects falls back to the unmanaged dependency
                // path. That path's result is ignored, so true comes back even when neither path
                // added an item.
                if (!AddAssemblyNET(sFilePath, oItems))
                    AddAssemblyCOM(sFilePath, oItems, true, "");

                oItems.SetToTreeView(this, false);
                if (Nodes.Count > 0)
                {
                    Nodes[Nodes.Count - 1].Expand();
                    SelectedNode = Nodes[Nodes.Count - 1];
                }

                return true;
            }
            catch {}
            return false;
        }

        public void RemoveAllAssemblies()
        {
            Nodes.Clear();
        }

        private bool AddAssemblyNET(string sFilePath, SE.Controls.Tree.TreeItemList oItems)
        {
            try
            {
                // The root is re-resolved by full name like any reference, so outside the GAC it
                // is found only if its file is named after its simple name plus .dll or .exe. An
                // assembly Foo loaded from foo.bin therefore shows as Unknown with no children.
                Assembly oAssembly = Assembly.LoadFrom(sFilePath);
                AddAssemblyNET(oAssembly.GetName().FullName, oAssembly.GetName().Name, oItems);

                return true;
            }
            catch {}
            return false;
        }

        private bool AddAssemblyCOM(string sFilePath, SE.Controls.Tree.TreeItemList oItems, bool bAddChild, string sNodePath)
        {
            try
            {
                string sDepends = SE.Imports.ExplorerCore.Main.GetDepends(sFilePath);
                // Null means no dependency data and makes this return false; an empty string still
                // yields a leaf node.
                if (null == sDepends)
                    return false;

                string sName = Path.GetFileName(sFilePath);
                string sPath = sFilePath;
                string sFile = sFilePath;

                // Skips a name already on the ancestor chain, which stops cycles: with sNodePath
                // ",a.dll,b.dll" and sName "A.DLL", the text ",a.dll,b.dll," contains ",a.dll,"
                // ignoring case, so nothing is added and true is returned.
                if ((sNodePath + ",").IndexOf("," + sName + ",", StringComparison.InvariantCultureIgnoreCase) >= 0)
                    return true;

                TreeNodeTag oNode = new TreeNodeTag(sName, sPath, sFile, AssemblyLocation.Unknown);
                SE.Controls.Tree.TreeItem oTreeItem = oItems.AddPath(sName);
                oTreeItem.Tag = oNode;
                oTreeItem.ImageIndex = oTreeItem.SelectedImageIndex = 0;

                if (sDepends.Length > 0)
                {
                    // Read as pairs of name then marker: for "a.dll|F|b.dll|x", n=1 handles a.dll
                    // and n=3 handles b.dll. An unpaired last element is left out, and pairs with
                    // an empty name are skipped.
                    string[] saDepends = sDepends.Split('|');

                    for (int n = 1; n < saDepends.Length; n += 2)
                    {
                        if (null == saDepends[n - 1] || saDepends[n - 1].Length < 1)
                            continue;

                        // Both branches recurse with this name appended to the ancestor path; they
                        // differ only in the bAddChild argument.
                        if (saDepends[n].StartsWith("F", StringComparison.InvariantCultureIgnoreCase))
                            AddAssemblyCOM(saDepends[n - 1], oTreeItem.Items, true, sNodePath + "," + sName);
                        else
                            AddAssemblyCOM(saDepends[n - 1], oTreeItem.Items, false, sNodePath + "," + sName);
                    }
                }

                return true;
            }
            catch {}

            return false;
        }

        private bool AddAssemblyNET(string sFullName, string sName, SE.Controls.Tree.TreeItemList oItems)
        {
            try
            {
                TreeNodeTag oNode = null;
                string sAssemblyPath = "";
                Assembly oAssembly = null;

                // The lookup order is GAC, then the last assembly folder. An unresolved name still
                // gets an Unknown node with an empty path, so oNode is never null below.
                if (AssemblyInGac(sFullName, sName, out sAssemblyPath, out oAssembly))
                {
                    oNode = new TreeNodeTag(oAssembly, sAssemblyPath, AssemblyLocation.Gac);
                }
                else if (AssemblyInBin(sFullName, sName, out sAssemblyPath, out oAssembly))
				{
                    oNode = new TreeNodeTag(oAssembly, sAssemblyPath, AssemblyLocation.Bin);
                }
                else
                {
                    oNode = new TreeNodeTag(sName, sFullName, "", AssemblyLocation.Unknown);
                }

                if (null == oNode)
                    return false;

                SE.Controls.Tree.TreeItem oTreeItem = oItems.AddPath(oNode.Name);
                oTreeItem.Tag = oNode;

                if (oNode.Location == AssemblyLocation.Unknown)
                    oTreeItem.SelectedImageIndex = oTreeItem.ImageIndex = 0;
                else if (oNode.Location == AssemblyLocation.Bin)
                    oTreeItem.SelectedImageIndex = oTreeItem.ImageIndex = 1;
                else if (oNode.Location == AssemblyLocation.Gac)
                    oTreeItem.SelectedImageIndex = oTreeItem.ImageIndex = 2;
                else if (oNode.Location == AssemblyLocation.Com)
                    oTreeItem.SelectedImageIndex = oTreeItem.ImageIndex = 3;

                // References are expanded only for resolved assemblies whose name doesn't start
                // with System (case-sensitive) or contain Framework (any case), so System.Xml and
                // PresentationFramework stay leaves.
                if (null != oNode.Assembly &&
                    oNode.Path.Length > 0 &&
                    !oNode.Name.StartsWith("System") &&
                    oNode.Name.IndexOf("Framework", StringComparison.InvariantCultureIgnoreCase) < 0)
                {
                    // A failure while listing references keeps this node and any children already
                    // added, and the method still returns true.
                    try
                    {
                        AssemblyName[] oAssemblyNames = oNode.Assembly.GetReferencedAssemblies();
                        if (null != oAssemblyNames)
                            for (int n = 0; n < oAssemblyNames.Length; n++)
                                AddAssemblyNET(oAssemblyNames[n].FullName, oAssemblyNames[n].Name, oTreeItem.Items);
                    }
                    catch {}
                }

                return true;
            }
            catch {}
            return false;
        }

        private bool AssemblyInBin(string sFullName, string sName, out string sAssemblyPath, out Assembly oAssembly)
        {
            try
            {
                // Tries name.dll, then name.exe. A file whose full name differs, say by version,
                // is passed over in favour of the next extension.
                string[] saExtensions = new string[] { ".dll", ".exe" };
                for (int n = 0; n < saExtensions.Length; n++)
                {
                    sAssemblyPath = Path.Combine(m_sLastAssemblyFolder, sName + saExtensions[n]);
                    if (!File.Exists(sAssemblyPath))
                        continue;

                    oAssembly = Assembly.LoadFrom(sAssemblyPath);
                    if (null == oAssembly)
                        continue;

                    if (oAssembly.FullName != sFullName)
                        continue;

                    return true;
                }
            }
            catch {}
            // Reached when no extension matched or anything threw; both outputs are reset so a
            // failed probe returns nothing half-filled.
            sAssemblyPath = "";
            oAssembly = null;
            return false;
        }

        private bool AssemblyInGac(string sFullName, string sName, out string sAssemblyPath, out Assembly oAssembly)
        {
            sAssemblyPath = "";
            oAssembly = null;

            try
            {
                // Assembly.Load throws when it can't bind, which ends here as false. A binding
                // found outside the GAC is rejected by the next check, which leaves the search to
                // AssemblyInBin.
                oAssembly = Assembly.Load(sFullName);
                if (null == oAssembly)
                    return false;

                if (System.Runtime.InteropServices.RuntimeEnvironment.FromGlobalAccessCache(oAssembly))
                {
                    sAssemblyPath = oAssembly.Location;
                    // Only an exact full-name match counts as found.
                    return oAssembly.FullName == sFullName;
                }
            }
            catch {}
            sAssemblyPath = "";
            oAssembly = null;
            return false;
        }
    }
}
