/*
 * Acts as the root container that lists the user's saved FTP servers, loading them from the main
 * options as it is constructed. FromOptions reads each child of the FtpServers options node as one
 * serialized authorization and adds a server item for each one that parses. ToOptions replaces
 * those children with the current servers' authorization strings.
 */
using System.Xml;
//
using SE.IO.Items;
using SE.IO;
using SE.Classes;

namespace SE.IO.Items
{
    public class ItemVirtualMyFtpServers : ItemVirtual
    {
        //----------- Constructor -----------//
        public ItemVirtualMyFtpServers()
            : base()
        {
            this.Names.Name = "My FTP Servers";
            //
            this.Names.FullName = "";
            this.Names.Label = "";
            this.Attributes.Selected = false;
            this.Attributes.Size = -1;

            //
            this.Images.Image16 = SE.Controls.Properties.Resources.FTP16;
            this.Images.Image32 = SE.Controls.Properties.Resources.FTP16;

            //
            this.Items.Clear();
            // The stored servers are read at construction time from
            // SE.Explorer.Classes.Options.Main, so each new instance reflects the options as they
            // stand at that moment.
            this.FromOptions(SE.Explorer.Classes.Options.Main);
        }

        //----------- IsContainer -----------//
        public override bool IsContainer
        {
            get
            {
                return true;
            }
        }

        //----------- FromOptions -----------//
        public bool FromOptions(SE.Classes.Options oOptions)
        {
            // A missing FtpServers section counts as success with no servers, so the constructor
            // simply ends with an empty list.
            SE.Classes.Options oFtpServers = oOptions.GetOptions("FtpServers");
            //
            if (null == oFtpServers || null == oFtpServers.XmlNode)
                return true;

            //
            for (int i = 0; i < oFtpServers.XmlNode.ChildNodes.Count; i++)
            {
                string strAdress = oFtpServers.XmlNode.ChildNodes[i].InnerText;
                //
                if (null != strAdress && strAdress.Length > 0)
                {
                    // Empty entries are skipped, and an entry that fails to parse is dropped
                    // without affecting the rest.
                    ItemVirtualFtpServer oItem = new ItemVirtualFtpServer();
                    //
                    oItem.Parent = this;

                    //
                    if (oItem.FromAuthorization(strAdress))
                        this.Items.Add(oItem);
                }

            }//end for 

            //
            return true;
        }

        //----------- ToOptions -----------//
        public bool ToOptions(SE.Classes.Options oOptions)
        {
            // Fails only when there is no FtpServers section; otherwise its values are removed and
            // one FtpServer value per child item is written from that item's
            // Authorization.ToString().
            SE.Classes.Options oFtpServers = oOptions.GetOptions("FtpServers");
            //
            if (null == oFtpServers || null == oFtpServers.XmlNode)
                return false;

            //
            oFtpServers.RemoveAllValues();
            //
            for (int i = 0; i < this.Items.Count; i++)
                oFtpServers.AddValue("FtpServer", (this.Items[i] as ItemVirtualFtpServer).Authorization.ToString());
            //
            return true;
        }
    }//end of ItemVirtualMyFtpServers
}//end of namespace SE.IO.Items
