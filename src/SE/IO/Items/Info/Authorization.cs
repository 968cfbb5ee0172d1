/*
 * The address, login and password of an FTP server. ToString gives the form the options store,
 * "ftp://login:password@address" with login and password escaped, and FromString reads it back.
 */
using System;

namespace SE.IO.Items.Info
{
	public class Authorization
	{
		private string m_strAddress		= "";
		private string m_strLogin		= "";
		private string m_strPassword	= "";

		public string Address
		{
			get { return m_strAddress; }
			set { m_strAddress = (null == value ? "" : value); }
		}

		public string Login
		{
			get { return m_strLogin; }
			set { m_strLogin = (null == value ? "" : value); }
		}

		public string Password
		{
			get { return m_strPassword; }
			set { m_strPassword = (null == value ? "" : value); }
		}

		public override string ToString()
		{
			return "ftp://" + Uri.EscapeDataString(m_strLogin) + ":" + Uri.EscapeDataString(m_strPassword) + "@" + m_strAddress;
		}

		public bool FromString(string strAuthorization)
		{
			if (null == strAuthorization || !strAuthorization.StartsWith("ftp://"))
				return false;

			string strRest	= strAuthorization.Substring(6);
			int nColon		= strRest.IndexOf(':');
			int nAt			= strRest.IndexOf('@');
			if (nColon < 0 || nAt < nColon || nAt == strRest.Length - 1)
				return false;

			m_strLogin		= Uri.UnescapeDataString(strRest.Substring(0, nColon));
			m_strPassword	= Uri.UnescapeDataString(strRest.Substring(nColon + 1, nAt - nColon - 1));
			m_strAddress	= strRest.Substring(nAt + 1);
			return true;
		}
	}
}
