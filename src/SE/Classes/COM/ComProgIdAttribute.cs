using System;

namespace SE.Classes.COM
{
	/// <summary>
	/// Names the ProgID of the COM class that a wrapper interface stands for.
	/// </summary>
	[AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ComProgIdAttribute : Attribute
	{
		private string m_strValue = "";

		public ComProgIdAttribute(string strValue)
		{
			m_strValue = strValue;
		}

		public string Value
		{
			get { return m_strValue; }
		}
	}
}
