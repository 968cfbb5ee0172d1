/*
 * Makes a late-bound COM object look like a .NET interface: Wrap returns a proxy of the interface
 * whose calls are forwarded by name through IDispatch (Type.InvokeMember). A get_X / set_X call
 * reads or writes the property X (with its index arguments, if any); any other call invokes the
 * method of that name. An exception of the object comes back to the caller as it is.
 */
using System;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace SE.Classes.COM
{
	public class COMWrapper : RealProxy
	{
		private object m_oObject = null;

		private COMWrapper(object oObject, Type oInterface) : base(oInterface)
		{
			m_oObject = oObject;
		}

		public static object Wrap(object oObject, Type oInterface)
		{
			if (null == oObject) throw new ArgumentNullException("oObject");
			return new COMWrapper(oObject, oInterface).GetTransparentProxy();
		}

		public override IMessage Invoke(IMessage oMessage)
		{
			IMethodCallMessage oCall = (IMethodCallMessage)oMessage;
			try
			{
				string strName = oCall.MethodName;
				object[] arrArgs = oCall.Args;
				BindingFlags eFlags = BindingFlags.InvokeMethod;

				if (strName.StartsWith("get_", StringComparison.Ordinal))
				{
					eFlags = BindingFlags.GetProperty;
					strName = strName.Substring(4);
				}
				else if (strName.StartsWith("set_", StringComparison.Ordinal))
				{
					eFlags = BindingFlags.SetProperty;
					strName = strName.Substring(4);
				}

				object oResult = m_oObject.GetType().InvokeMember(strName, eFlags, null, m_oObject, arrArgs);
				return new ReturnMessage(oResult, null, 0, oCall.LogicalCallContext, oCall);
			}
			catch (TargetInvocationException ex)
			{
				return new ReturnMessage(ex.InnerException, oCall);
			}
			catch (Exception ex)
			{
				return new ReturnMessage(ex, oCall);
			}
		}
	}
}
