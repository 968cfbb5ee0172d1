using System;
//
using SE.IO.Items;
using SE.IO;
using SE.Classes;

namespace SE.IO.Items
{
    public class ItemVirtualFtpItem : ItemVirtual
    {
        //----------- IsValid -----------//
        public override bool IsValid
        {
            get
            {
                // Validity depends only on the server link, not on the entry's name.
                return !(null == m_oFtpServer);
            }
        }

        //----------- IsContainer -----------//
        public override bool IsContainer
        {
            get
            {
                return false;
            }
        }

        //----------- m_oFtpServer -----------//
        private ItemVirtualFtpServer m_oFtpServer = null;
        public ItemVirtualFtpServer FtpServer
        {
            get
            {
                return m_oFtpServer;
            }
            set
            {
                m_oFtpServer = value;
            }
        }

        //----------- GetUri -----------//
        public override string GetUri()
        {
            if (this.Names.FullName.StartsWith("ftp://", StringComparison.InvariantCultureIgnoreCase))
                return this.Names.FullName;

            return "ftp://" + this.Names.FullName;
        }
    }//end of ItemVirtualFtpItem
}//end of namespace SE.IO.Items
