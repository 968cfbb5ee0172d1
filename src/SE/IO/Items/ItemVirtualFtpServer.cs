/*
 * Represents one stored FTP server in the virtual item tree and builds its child items from a live
 * directory listing. The connection details live in an Authorization object, filled either from
 * separate address, login and password values or from one serialized string; the address then
 * becomes the item's label, name and full name, and any old children are dropped. Update rebuilds
 * the children through FtpUpdateItems, which turns each listed path into nested items with
 * AddSubitem, and then runs the base update.
 */
using System;
using System.Xml;
//
using SE.IO.Items;
using SE.IO;
using SE.Classes;

namespace SE.IO.Items
{
    public class ItemVirtualFtpServer : ItemVirtual
    {
        //----------- IsContainer -----------//
        public override bool IsContainer
        {
            get
            {
                return true;
            }
        }

        //----------- m_oAuthorization -----------//
        private SE.IO.Items.Info.Authorization m_oAuthorization = new SE.IO.Items.Info.Authorization();
        public SE.IO.Items.Info.Authorization Authorization
        {
            get
            {
                return m_oAuthorization;
            }
        }

        //----------- Constructor -----------//
        public ItemVirtualFtpServer() : base()
        {
            this.Images.Image16 = SE.Controls.Properties.Resources.FTP16;
            this.Images.Image32 = SE.Controls.Properties.Resources.FTP16;
        }

        //----------- GetUri -----------//
        public override string GetUri()
        {
            if (this.Names.FullName.StartsWith("ftp://", StringComparison.InvariantCultureIgnoreCase))
                return this.Names.FullName;

            return "ftp://" + this.Names.FullName;
        }

        //----------- FromAuthorization -----------//
        public void FromAuthorization(string strAddress, string strLogin, string strPassword)
        {
            // An empty address leaves both the item and its authorization unchanged; a null login
            // or password becomes empty.
            if (null == strAddress || strAddress.Length < 1)
                return;

            //
            if (null == strLogin)
                strLogin = "";

            if (null == strPassword)
                strPassword = "";

            strAddress = strAddress.ToLower();

            //
            int pos = strAddress.IndexOf("://");

            if (pos >= 0)
                strAddress = strAddress.Substring(pos + 3);

            //
            pos = strAddress.IndexOf("ftp.");

            // Any occurrence of ftp. cuts off everything before it, not only a leading one, so
            // myftp.host also becomes host.
            if (pos >= 0)
                strAddress = strAddress.Substring(pos + 4);

            //
            pos = strAddress.IndexOf("/");

            if (pos >= 0)
                strAddress = strAddress.Substring(0, pos);
            //

            m_oAuthorization.Address = strAddress;
            // Login and password are stored exactly as given after the null check.
            m_oAuthorization.Login = strLogin;
            m_oAuthorization.Password = strPassword;

            //
            this.Names.Label = m_oAuthorization.Address;
            this.Names.FullName = m_oAuthorization.Address;
            // Label, name and full name all take the bare address; the children are cleared below
            // and come back on the next Update.
            this.Names.Name = m_oAuthorization.Address;

            //
            this.Items.Clear();
        }

        //----------- FromAuthorization -----------//
        public bool FromAuthorization(string strAuthorization)
        {
            if (null == strAuthorization)
                return false;

            // Parsing is handed to Authorization.FromString; when it returns false, this item's
            // names and children are left untouched.
            if (!m_oAuthorization.FromString(strAuthorization))
                return false;

            //
            this.Names.Label = m_oAuthorization.Address;
            this.Names.FullName = m_oAuthorization.Address;
            this.Names.Name = m_oAuthorization.Address;

            //
            this.Items.Clear();

            return true;
        }

        //----------- FromOptions -----------//
        public bool FromOptions(SE.Classes.Options oOptions)
        {
            // The whole inner text of the options node is taken as one serialized authorization.
            if (null == oOptions || null == oOptions.XmlNode || null == oOptions.XmlNode.InnerText)
                return false;

            //
            return this.FromAuthorization(oOptions.XmlNode.InnerText);
        }

        //----------- Update -----------//
        public override void Update()
        {
            // The children are rebuilt before base.Update runs, so the base logic sees the fresh
            // listing.
            this.FtpUpdateItems();
            base.Update();
        }

        //----------- FtpUpdateItems -----------//
        public void FtpUpdateItems()
        {
            try
            {
                // The list is cleared first so a rebuild does not pile onto the old listing, and
                // the catch clears it again so a failure partway through leaves no partial tree.
                this.Items.Clear();

                //
                SE.IO.Ftp.FtpClient oFtp = new SE.IO.Ftp.FtpClient(m_oAuthorization.Address, m_oAuthorization.Login, m_oAuthorization.Password);
                //
                string[] arr = oFtp.GetFileList("*");
                // Kept in a field because AddSubitem asks this same connection for each file's
                // size, so it must be set before the loop and disconnected only after it.
                m_oFtpListing = oFtp;

                //
                if (arr != null && arr.Length > 0)
                {
                    for (int i = 0; i < arr.Length; i++)
                    {
                        //
                        string strItem = arr[i].Replace("/", "\\");

                        // Listing paths become backslash paths with no leading separator, e.g.
                        // /pub/a.txt becomes pub\a.txt, which AddSubitem splits on backslashes.
                        if (strItem.StartsWith("\\"))
                            strItem = strItem.Substring(1);

                        //
                        this.AddSubitem("", strItem, this);
                    }//end for
                }

                //
                this.Items.SortBySubitems();

                //
                oFtp.Disconnect();
                return;
            }
            catch { }

            this.Items.Clear();
        }

        //----------- AddSubitem -----------//
        // the listing whose file sizes the new items take
        private SE.IO.Ftp.FtpClient m_oFtpListing = null;

        /// <summary>
        /// Places one backslash path under oItemParent one segment per call: the first segment
        /// becomes a folder item, or reuses one found by name, and the rest recurses into it, while
        /// a path with no backslash becomes a file item. Example: pub\docs\a.txt creates or finds
        /// pub, then pub\docs, then the file pub\docs\a.txt.
        /// </summary>
        private void AddSubitem(string strFtpPathParent, string strFtpPathChild, ItemBase oItemParent)
        {
            if (null == strFtpPathParent ||
                null == strFtpPathChild ||
                strFtpPathChild.Length < 1)
                return;

            //
            int pos = strFtpPathChild.IndexOf('\\');

            if (pos < 0)
            {
                ItemVirtualFtpItem oItem = new ItemVirtualFtpItem();
                //
                oItem.Parent = oItemParent;
                oItem.FtpServer = this;
                //
                if (strFtpPathParent.Length > 0)
                    oItem.Names.FullName = strFtpPathParent + "\\" + strFtpPathChild;
                else
                    oItem.Names.FullName = strFtpPathChild;
                //
                oItem.Names.Name = strFtpPathChild;
                // The size lookup uses the backslash full name built here, not the original
                // listing path.
                oItem.Attributes.Size = m_oFtpListing.GetFileSize(oItem.Names.FullName);
                oItem.UpdateIconFromFileName();

                oItemParent.Items.Add(oItem);//add item
            }
            else
            {
                //
                string strChildPath = strFtpPathChild.Substring(0, pos);
                // Finding by name lets several files in one folder share a single folder item
                // instead of creating duplicates.
                int i = oItemParent.Items.FindByName(strChildPath);
                ItemVirtualFtpItem oItem = null;
                //
                if (i >= 0)
                    oItem = oItemParent.Items[i] as ItemVirtualFtpItem;
                else
                {
                    oItem = new ItemVirtualFtpItem();
                    //
                    oItem.Parent = oItemParent;
                    oItem.FtpServer = this;
                    if (strFtpPathParent.Length > 0)
                        oItem.Names.FullName = strFtpPathParent + "\\" + strChildPath;
                    else
                        oItem.Names.FullName = strChildPath;
                    //
                    oItem.Names.Name = strChildPath;
                    // Folder items get fixed folder images here; file items take theirs from
                    // UpdateIconFromFileName instead.
                    oItem.Images.Image16 = SE.Controls.Properties.Resources.Folder16;
                    oItem.Images.Image32 = SE.Controls.Properties.Resources.Folder32;

                    oItemParent.Items.Add(oItem);//add item
                }

                //
                this.AddSubitem(oItem.Names.FullName, strFtpPathChild.Substring(pos + 1), oItem);
            }
        }
    }//end of ItemVirtualFtpServer
}//end of namespace SE.IO.Items
