using System;
using System.Web;
using System.Web.Services;
using System.Reflection;
using System.Xml.Serialization;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace SE.Classes.COM
{
	public class AssemblyInfo 
    {
        public uint AlgorithmId
        {
            get
            {
                if (null == m_oAssemblyAlgorithmIdAttribute) return 0;
                return m_oAssemblyAlgorithmIdAttribute.AlgorithmId;
            }
        }
        public string Company
        {
            get
            {
                if (null == m_oAssemblyCompanyAttribute) return "";
                return m_oAssemblyCompanyAttribute.Company;
            }
        }
        public string Configuration
        {
            get
            {
                if (null == m_oAssemblyConfigurationAttribute) return "";
                return m_oAssemblyConfigurationAttribute.Configuration;
            }
        }
        public string Copyright
        {
            get
            {
                if (null == m_oAssemblyCopyrightAttribute) return "";
                return m_oAssemblyCopyrightAttribute.Copyright;
            }
        }
        public string Culture
        {
            get
            {
                if (null == m_oAssemblyCultureAttribute) return "";
                return m_oAssemblyCultureAttribute.Culture;
            }
        }
        public string DefaultAlias
        {
            get
            {
                if (null == m_oAssemblyDefaultAliasAttribute) return "";
                return m_oAssemblyDefaultAliasAttribute.DefaultAlias;
            }
        }
        public bool DelaySign
        {
            get
            {
                if (null == m_oAssemblyDelaySignAttribute) return false;
                return m_oAssemblyDelaySignAttribute.DelaySign;
            }
        }
        public string Description
        {
            get
            {
                if (null == m_oAssemblyDescriptionAttribute) return "";
                return m_oAssemblyDescriptionAttribute.Description;
            }
        }
        public string FileVersion
        {
            get
            {
                if (null == m_oAssemblyFileVersionAttribute) return "";
                return m_oAssemblyFileVersionAttribute.Version;
            }
        }
        public int Flags
        {
            get
            {
                if (null == m_oAssemblyFlagsAttribute) return 0;                
                return m_oAssemblyFlagsAttribute.AssemblyFlags;
            }
        }
        public string InformationVersion
        {
            get
            {
                if (null == m_oAssemblyInformationalVersionAttribute) return "";                
                return m_oAssemblyInformationalVersionAttribute.InformationalVersion;
            }
        }
        public string KeyFile
        {
            get
            {
                if (null == m_oAssemblyKeyFileAttribute) return "";                
                return m_oAssemblyKeyFileAttribute.KeyFile;
            }
        }
        public string KeyName
        {
            get
            {
                if (null == m_oAssemblyKeyNameAttribute) return "";                
                return m_oAssemblyKeyNameAttribute.KeyName;
            }
        }
        public string Product
        {
            get
            {
                if (null == m_oAssemblyProductAttribute) return "";                
                return m_oAssemblyProductAttribute.Product;
            }
        }
        public string Title
        {
            get
            {
                if (null == m_oAssemblyTitleAttribute) return "";                
                return m_oAssemblyTitleAttribute.Title;
            }
        }
        public string Trademark
        {
            get
            {
                if (null == m_oAssemblyTrademarkAttribute) return "";                
                return m_oAssemblyTrademarkAttribute.Trademark;
            }
        }
        public string Version
        {
            get
            {
                if (null == m_oAssemblyVersionAttribute) return "";                
                return m_oAssemblyVersionAttribute.Version;
            }
        }
        public string Guid
        {
            get
            {
                if (null == m_oGuidAttribute) return "";                
                return m_oGuidAttribute.Value;
            }
        }


        System.Reflection.AssemblyAlgorithmIdAttribute m_oAssemblyAlgorithmIdAttribute = null;
        System.Reflection.AssemblyCompanyAttribute m_oAssemblyCompanyAttribute = null;
        System.Reflection.AssemblyConfigurationAttribute m_oAssemblyConfigurationAttribute = null;
        System.Reflection.AssemblyCopyrightAttribute m_oAssemblyCopyrightAttribute = null;
        System.Reflection.AssemblyCultureAttribute m_oAssemblyCultureAttribute = null;
        System.Reflection.AssemblyDefaultAliasAttribute m_oAssemblyDefaultAliasAttribute = null;
        System.Reflection.AssemblyDelaySignAttribute m_oAssemblyDelaySignAttribute = null;
        System.Reflection.AssemblyDescriptionAttribute m_oAssemblyDescriptionAttribute = null;
        System.Reflection.AssemblyFileVersionAttribute m_oAssemblyFileVersionAttribute = null;
        System.Reflection.AssemblyFlagsAttribute m_oAssemblyFlagsAttribute = null;
        System.Reflection.AssemblyInformationalVersionAttribute m_oAssemblyInformationalVersionAttribute = null;
        System.Reflection.AssemblyKeyFileAttribute m_oAssemblyKeyFileAttribute = null;
        System.Reflection.AssemblyKeyNameAttribute m_oAssemblyKeyNameAttribute = null;
        System.Reflection.AssemblyProductAttribute m_oAssemblyProductAttribute = null;
        System.Reflection.AssemblyTitleAttribute m_oAssemblyTitleAttribute = null;
        System.Reflection.AssemblyTrademarkAttribute m_oAssemblyTrademarkAttribute = null;
        System.Reflection.AssemblyVersionAttribute m_oAssemblyVersionAttribute = null;
        System.Runtime.InteropServices.GuidAttribute m_oGuidAttribute = null;


        public bool OpenAssembly( System.Reflection.Assembly oAssembly )
        {
            try
            {
                Clear();

                if ( null == oAssembly ) return false;
                object[] oAttributes = oAssembly.GetCustomAttributes(true);                

                if ( null == oAttributes ) return true;

                for (int i = 0; i < oAttributes.Length; i++)
                {
                    if (oAttributes[i] is System.Reflection.AssemblyAlgorithmIdAttribute ) m_oAssemblyAlgorithmIdAttribute = oAttributes[i] as System.Reflection.AssemblyAlgorithmIdAttribute;
                    else if (oAttributes[i] is System.Reflection.AssemblyCompanyAttribute ) m_oAssemblyCompanyAttribute = oAttributes[i] as System.Reflection.AssemblyCompanyAttribute;
                    else if (oAttributes[i] is System.Reflection.AssemblyConfigurationAttribute ) m_oAssemblyConfigurationAttribute = oAttributes[i] as System.Reflection.AssemblyConfigurationAttribute;
                    else if (oAttributes[i] is System.Reflection.AssemblyCopyrightAttribute ) m_oAssemblyCopyrightAttribute = oAttributes[i] as System.Reflection.AssemblyCopyrightAttribute;
                    else if (oAttributes[i] is System.Reflection.AssemblyCultureAttribute ) m_oAssemblyCultureAttribute = oAttributes[i] as System.Reflection.AssemblyCultureAttribute;
                    else if (oAttributes[i] is System.Reflection.AssemblyDefaultAliasAttribute ) m_oAssemblyDefaultAliasAttribute = oAttributes[i] as System.Reflection.AssemblyDefaultAliasAttribute;
                    else if (oAttributes[i] is System.Reflection.AssemblyDelaySignAttribute ) m_oAssemblyDelaySignAttribute = oAttributes[i] as System.Reflection.AssemblyDelaySignAttribute;
                    else if (oAttributes[i] is System.Reflection.AssemblyDescriptionAttribute ) m_oAssemblyDescriptionAttribute = oAttributes[i] as System.Reflection.AssemblyDescriptionAttribute;
                    else if (oAttributes[i] is System.Reflection.AssemblyFileVersionAttribute ) m_oAssemblyFileVersionAttribute = oAttributes[i] as System.Reflection.AssemblyFileVersionAttribute;
                    else if (oAttributes[i] is System.Reflection.AssemblyFlagsAttribute ) m_oAssemblyFlagsAttribute = oAttributes[i] as System.Reflection.AssemblyFlagsAttribute;
                    else if (oAttributes[i] is System.Reflection.AssemblyInformationalVersionAttribute ) m_oAssemblyInformationalVersionAttribute = oAttributes[i] as System.Reflection.AssemblyInformationalVersionAttribute;
                    else if (oAttributes[i] is System.Reflection.AssemblyKeyFileAttribute ) m_oAssemblyKeyFileAttribute = oAttributes[i] as System.Reflection.AssemblyKeyFileAttribute;
                    else if (oAttributes[i] is System.Reflection.AssemblyKeyNameAttribute ) m_oAssemblyKeyNameAttribute = oAttributes[i] as System.Reflection.AssemblyKeyNameAttribute;
                    else if (oAttributes[i] is System.Reflection.AssemblyProductAttribute ) m_oAssemblyProductAttribute = oAttributes[i] as System.Reflection.AssemblyProductAttribute;
                    else if (oAttributes[i] is System.Reflection.AssemblyTitleAttribute ) m_oAssemblyTitleAttribute = oAttributes[i] as System.Reflection.AssemblyTitleAttribute;
                    else if (oAttributes[i] is System.Reflection.AssemblyTrademarkAttribute ) m_oAssemblyTrademarkAttribute = oAttributes[i] as System.Reflection.AssemblyTrademarkAttribute;
                    else if (oAttributes[i] is System.Reflection.AssemblyVersionAttribute ) m_oAssemblyVersionAttribute = oAttributes[i] as System.Reflection.AssemblyVersionAttribute;
                    else if (oAttributes[i] is System.Runtime.InteropServices.GuidAttribute ) m_oGuidAttribute = oAttributes[i] as System.Runtime.InteropServices.GuidAttribute;
                }

                return true;
            }
            catch{}
            return false;
        }

        public void Clear()
        {
            m_oAssemblyAlgorithmIdAttribute = null;
            m_oAssemblyCompanyAttribute = null;
            m_oAssemblyConfigurationAttribute = null;
            m_oAssemblyCopyrightAttribute = null;
            m_oAssemblyCultureAttribute = null;
            m_oAssemblyDefaultAliasAttribute = null;
            m_oAssemblyDelaySignAttribute = null;
            m_oAssemblyDescriptionAttribute = null;
            m_oAssemblyFileVersionAttribute = null;
            m_oAssemblyFlagsAttribute = null;
            m_oAssemblyInformationalVersionAttribute = null;
            m_oAssemblyKeyFileAttribute = null;
            m_oAssemblyKeyNameAttribute = null;
            m_oAssemblyProductAttribute = null;
            m_oAssemblyTitleAttribute = null;
            m_oAssemblyTrademarkAttribute = null;
            m_oAssemblyVersionAttribute = null;
            m_oGuidAttribute = null;
        }

    }
}
