/*
 * Renders a one-line HTML signature for a reflected member (method, constructor, property, event
 * or field) in an HTML view control, and supplies static helpers that build such signatures and
 * pick an image index for a member. SetInfo dispatches on the member's runtime type to one of the
 * SetInfo* methods. Each of those wraps a Get*Name result in a Tahoma 12px font tag and hands it
 * to SetHtml. The Get*Name builders call GetMemberImage first and read the returned index back as
 * an access keyword, so the numbers in GetMemberImage and in the builders have to change together.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.CodeDom;
using System.CodeDom.Compiler;
using SE.Controls.HtmlView;

namespace SE.Controls.ObjectBrowser.Views.Type
{
	public class ViewMethodInfo : HtmlView.HtmlView
	{
		/// <summary>
		/// A null member, a member kind not tested here, or any exception thrown while building the
		/// HTML falls through to SetText with an empty string, so the view does not keep the
		/// previous member's content.
		/// </summary>
		public void SetInfo(object oInfo)
		{
			try
			{
				if(null != oInfo)
				{
					if(oInfo is MethodInfo)
					{
						// Returning here keeps the empty-text fallback below from overwriting the
						// HTML just set.
						SetInfoMethod(oInfo as MethodInfo);
						return;
					}

					if(oInfo is ConstructorInfo)
					{
						SetInfoConstructor(oInfo as ConstructorInfo);
						return;
					}

					if(oInfo is PropertyInfo)
					{
						SetInfoProperty(oInfo as PropertyInfo);
						return;
					}

					if(oInfo is EventInfo)
					{
						SetInfoEvent(oInfo as EventInfo);
						return;
					}

					if(oInfo is FieldInfo)
					{
						SetInfoField(oInfo as FieldInfo);
						return;
					}
				}
			}
			catch{}

			SetText("");
		}

		public void SetInfoMethod(MethodInfo oInfo)
		{
			string sText = "";
			sText += "<font face=\"Tahoma\" style=\"font-size: 12px\">";
			// Requests access and modifiers, return type, bold name, parameter types and parameter
			// names, but not the "Member of" line.
			sText += GetMethodName(oInfo, true, true, true, true, true, false);
			sText += "</font>";
			SetHtml(sText);
		}

		public void SetInfoConstructor(ConstructorInfo oInfo)
		{
			string sText = "";
			sText += "<font face=\"Tahoma\" style=\"font-size: 12px\">";
			sText += GetConstructorName(oInfo, true, true, true, true, false);
			sText += "</font>";
			SetHtml(sText);
		}

		public void SetInfoProperty(PropertyInfo oInfo)
		{
			string sText = "";
			sText += "<font face=\"Tahoma\" style=\"font-size: 12px\">";
			sText += GetPropertyName(oInfo, true, true, true, true, false);
			sText += "</font>";
			SetHtml(sText);
		}

		public void SetInfoEvent(EventInfo oInfo)
		{
			string sText = "";
			sText += "<font face=\"Tahoma\" style=\"font-size: 12px\">";
			sText += GetEventName(oInfo, true, true, true, true, false);
			sText += "</font>";
			SetHtml(sText);
		}

		public void SetInfoField(FieldInfo oInfo)
		{
			string sText = "";
			sText += "<font face=\"Tahoma\" style=\"font-size: 12px\">";
			sText += GetFieldName(oInfo, true, true, true, false);
			sText += "</font>";
			SetHtml(sText);
		}

		/// <summary>
		/// Returns an image index that the name builders also use as an access code. For methods
		/// and constructors, 38 is private, 39 protected, 40 the internal variants and 37 anything
		/// else. Any other member kind, or an exception, returns nDefaultImage. Private is tested
		/// first, so a protected internal method (IsFamilyOrAssembly, with IsFamily false) gets 40.
		/// </summary>
		public static int GetMemberImage(object oMember, int nDefaultImage)
		{
			try
			{
				if(oMember is MethodBase)
				{
					MethodBase oMethod = oMember as MethodBase;

					if(oMethod.IsPrivate)	return 38;
					if(oMethod.IsFamily)	return 39;
					if(oMethod.IsFamilyAndAssembly) return 40;
					if(oMethod.IsFamilyOrAssembly) 	return 40;
					if(oMethod.IsAssembly)	return 40;

					return 37;
				}

				// A property is classified through its getter, or its setter if it has no getter,
				// using the MethodBase branch. The 37–40 result is then shifted to 41–44. A
				// property with neither accessor, or whose accessor cannot be found, gets 41.
				if(oMember is PropertyInfo)
				{
					PropertyInfo oProperty = oMember as PropertyInfo;
					MethodInfo oMethod = null;

					if(oProperty.CanRead)	oMethod = oProperty.GetGetMethod(true);
					else if(oProperty.CanWrite)	oMethod = oProperty.GetSetMethod(true);
					else return 41;

					if(null == oMethod)	return 41;

					int nImage = GetMemberImage(oMethod, 37);

					if(nImage == 37)	return 41;
					if(nImage == 38)	return 42;
					if(nImage == 39)	return 43;
					if(nImage == 40)	return 44;

					return 41;
				}

				// Events follow the same pattern using the raise, add or remove accessor,
				// whichever is found first, and map 37–40 to 25–28; with no accessor the result is
				// 25.
				if(oMember is EventInfo)
				{
					EventInfo oEvent = oMember as EventInfo;
					MethodInfo	oMethod = null;

					if(null == oMethod)	oMethod = oEvent.GetRaiseMethod(true);
					if(null == oMethod)	oMethod = oEvent.GetAddMethod(true);
					if(null == oMethod)	oMethod = oEvent.GetRemoveMethod(true);
					if(null == oMethod)	return 25;

					int nImage = GetMemberImage(oMethod, 37);

					if(nImage == 37)	return 25;
					if(nImage == 38)	return 26;
					if(nImage == 39)	return 27;
					if(nImage == 40)	return 28;
					
					return 25;
				}

				// Fields are classified directly. Constants (IsLiteral) get 30 private, 31
				// protected, 32 for the internal variants and 29 otherwise; other fields use 34,
				// 35, 36 and 33 in the same pattern.
				if(oMember is FieldInfo)
				{
					FieldInfo oField = oMember as FieldInfo;

					if(oField.IsLiteral)
					{
						if(oField.IsPrivate)	return 30;
						if(oField.IsFamily)		return 31;
						if(oField.IsFamilyAndAssembly) return 32;
						if(oField.IsFamilyOrAssembly) 	return 32;
						if(oField.IsAssembly)	return 32;

						return 29;
					}

					if(oField.IsPrivate)	return 34;
					if(oField.IsFamily)		return 35;
					if(oField.IsFamilyAndAssembly) return 36;
					if(oField.IsFamilyOrAssembly) 	return 36;
					if(oField.IsAssembly)	return 36;

					return 33;
				}
			}
			catch{}

			return nDefaultImage;
		}


		/// <summary>
		/// Builds the constructor signature from optional parts in a fixed order: access keyword,
		/// type name (optionally bold), parenthesised parameter list, then a "Member of" line after
		/// two HTML breaks. The shown name is the ReflectedType name, not ".ctor". Example: for
		/// Foo(int x, ref string s) with state, bold, types and names on, the result is "public
		/// &lt;b&gt;Foo&lt;/b&gt; (Int32 x, ref String s)".
		/// </summary>
		public static string GetConstructorName(ConstructorInfo oConstructor, bool bState, bool bNameBold, bool bParamTypes, bool bParamNames, bool bMemberOf)
		{
			string s = "";

			if(bState)
			{
				// Any index other than 38–40, including the fallback 37, is shown as public.
				int nImage = GetMemberImage(oConstructor, 37);

				if(nImage == 38)	s += "private ";
				else if(nImage == 39)	s += "protected ";
				else if(nImage == 40)	s += "internal ";
				else	s += "public ";
			}

			if(bNameBold)	s += "<b>" + oConstructor.ReflectedType.Name + "</b>";
			else			s += oConstructor.ReflectedType.Name;

			// Parentheses appear when either types or names are requested, so a parameterless
			// constructor renders with " ()".
			if(bParamTypes || bParamNames)
			{
				s += " (";

				ParameterInfo[] parameters = oConstructor.GetParameters();

				if(parameters != null && parameters.Length > 0)
				{
					for(int i=0;i<parameters.Length;i++)
					{
						if(i > 0)	s += ", ";
				
						if(bParamTypes)
						{
							// Only one prefix is written per parameter: out wins over optional,
							// and an [In] parameter writes nothing even when passed by reference.
							if(parameters[i].IsOut)	s+= "out ";
							else if(parameters[i].IsOptional)	s+= "optional ";
							else if(parameters[i].IsIn)	s += "";
							else if(parameters[i].ParameterType.IsByRef)	s+= "ref ";

							// For by-ref, array and pointer types the element type's name is used,
							// so "Int32&" shows as "Int32" after the ref prefix. Arrays get "[]"
							// added back, so an int[] parameter shows as "Int32[]".
							if(null != parameters[i].ParameterType.GetElementType())	s+= parameters[i].ParameterType.GetElementType().Name;
							else s+= parameters[i].ParameterType.Name;

							if(parameters[i].ParameterType.IsArray)	s+= "[]";
						}

						if(bParamNames)
						{
							if(bParamTypes)	s+= " ";
							s+= parameters[i].Name;
						}
					}
				}

				s += ")";
			}

			if(bMemberOf)
			{
				s += "<br><br>";
				s += "Member of " + oConstructor.DeclaringType.FullName;
			}

			return s;
		}


		/// <summary>
		/// Same layout as GetConstructorName, with the return type inserted before the name. When
		/// bState is set, static, virtual and abstract follow the access keyword; an abstract
		/// method also reports IsVirtual, so it shows both words.
		/// </summary>
		public static string GetMethodName(MethodInfo oMethod, bool bState, bool bRetType, bool bNameBold, bool bParamTypes, bool bParamNames, bool bMemberOf)
		{
			string s = "";

			if(bState)
			{
				int nImage = GetMemberImage(oMethod, 37);

				if(nImage == 38)	s += "private ";
				else if(nImage == 39)	s += "protected ";
				else if(nImage == 40)	s += "internal ";
				else	s += "public ";

				if(oMethod.IsStatic)	s += "static ";
				if(oMethod.IsVirtual)	s += "virtual ";
				if(oMethod.IsAbstract)	s += "abstract ";
			}

			if(bRetType) s+= GetMethodRetType(oMethod) + " ";

			if(bNameBold)	s += "<b>" + oMethod.Name + "</b>";
			else			s += oMethod.Name;

			if(bParamTypes || bParamNames)
			{
				s += " (";

				ParameterInfo[] parameters = oMethod.GetParameters();

				if(parameters != null && parameters.Length > 0)
				{
					for(int i=0;i<parameters.Length;i++)
					{
						if(i > 0)	s += ", ";
				
						if(bParamTypes)
						{
							if(parameters[i].IsOut)	s+= "out ";
							else if(parameters[i].IsOptional)	s+= "optional ";
							else if(parameters[i].IsIn)	s += "";
							else if(parameters[i].ParameterType.IsByRef)	s+= "ref ";

							if(null != parameters[i].ParameterType.GetElementType())	s+= parameters[i].ParameterType.GetElementType().Name;
							else s+= parameters[i].ParameterType.Name;

							if(parameters[i].ParameterType.IsArray)	s+= "[]";
						}

						if(bParamNames)
						{
							if(bParamTypes)	s+= " ";
							s+= parameters[i].Name;
						}
					}
				}

				s += ")";
			}

			if(bMemberOf)
			{
				s += "<br><br>";
				s += "Member of " + oMethod.DeclaringType.FullName;
			}

			return s;
		}


		/// <summary>
		/// Returns the return type name followed by a space, using the element type for array and
		/// by-ref returns, e.g. "Int32[] " for int[] and "Void " for void; any exception yields an
		/// empty string.
		/// </summary>
		public static string GetMethodRetType(MethodInfo oMethod)
		{
			string s = "";

			try
			{
				if(null != oMethod.ReturnParameter.ParameterType.GetElementType())    s = oMethod.ReturnParameter.ParameterType.GetElementType().Name + (oMethod.ReturnParameter.ParameterType.IsArray ? "[] " : " ");
				else	s = oMethod.ReturnParameter.ParameterType.Name + " ";
			}
			catch{ s = ""; }

			return s;
		}


		/// <summary>
		/// Property signature: access keyword from GetMemberImage's 41–44 range, type name, name,
		/// then an accessor summary such as " (get, set)". A property with neither accessor gets no
		/// summary.
		/// </summary>
		public static string GetPropertyName(PropertyInfo oProperty, bool bState, bool bType, bool bNameBold, bool bGetSet, bool bMemberOf)
		{
			string s = "";

			if(bState)
			{
				int nImage = GetMemberImage(oProperty, 41);

				if(nImage == 42)	s += "private ";
				else if(nImage == 43)	s += "protected ";
				else if(nImage == 44)	s += "internal ";
				else	s += "public ";
			}

			if(bType)
			{
				if(null != oProperty.PropertyType.GetElementType())	s+= oProperty.PropertyType.GetElementType().Name + (oProperty.PropertyType.IsArray ? "[] " : " ");
				else s+= oProperty.PropertyType.Name + " ";
			}

			if(bNameBold)	s += "<b>" + oProperty.Name + "</b>";
			else			s += oProperty.Name;
                        

			if(bGetSet)
			{
				if(oProperty.CanRead && oProperty.CanWrite)	s += " (get, set)";
				else if(oProperty.CanRead)	s += " (get)";
				else if(oProperty.CanWrite)	s += " (set)";
			}

			if(bMemberOf)
			{
				s += "<br><br>";
				s += "Member of " + oProperty.DeclaringType.FullName;
			}

			return s;
		}


		/// <summary>
		/// Event signature: access keyword from the 25–28 range, an optional "event " keyword, the
		/// handler type name and the name, e.g. "public event EventHandler
		/// &lt;b&gt;Click&lt;/b&gt;".
		/// </summary>
		public static string GetEventName(EventInfo oEvent, bool bState, bool bEvent, bool bType, bool bNameBold, bool bMemberOf)
		{
			string s = "";

			if(bState)
			{
				int nImage = GetMemberImage(oEvent, 25);

				if(nImage == 26)	s += "private ";
				else if(nImage == 27)	s += "protected ";
				else if(nImage == 28)	s += "internal ";
				else	s += "public ";
			}

			if(bEvent)	s+= "event ";

			if(bType)
			{
				if(null != oEvent.EventHandlerType.GetElementType())	s+= oEvent.EventHandlerType.GetElementType().Name + " ";
				else s+= oEvent.EventHandlerType.Name + " ";
			}

			if(bNameBold)	s += "<b>" + oEvent.Name + "</b>";
			else			s += oEvent.Name;
                        

			if(bMemberOf)
			{
				s += "<br><br>";
				s += "Member of " + oEvent.DeclaringType.FullName;
			}

			return s;
		}


		/// <summary>
		/// Field signature: access keyword, then const or static, type name and name. "const" is
		/// checked first because constants also report IsStatic, so they are never labelled static.
		/// </summary>
		public static string GetFieldName(FieldInfo oField, bool bState, bool bType, bool bNameBold, bool bMemberOf)
		{
			string s = "";

			if(bState)
			{
				int nImage = GetMemberImage(oField, 33);

				if(nImage == 34)	s += "private ";
				else if(nImage == 35)	s += "protected ";
				else if(nImage == 36)	s += "internal ";
				else	s += "public ";

				if(oField.IsLiteral)	s += "const ";
				else if(oField.IsStatic)	s += "static ";
			}

			if(bType)
			{
				if(null != oField.FieldType.GetElementType())	s+= oField.FieldType.GetElementType().Name + (oField.FieldType.IsArray ? "[] " : " ");
				else s+= oField.FieldType.Name + " ";
			}

			if(bNameBold)	s += "<b>" + oField.Name + "</b>";
			else			s += oField.Name;
                        
			if(bMemberOf)
			{
				s += "<br><br>";
				s += "Member of " + oField.DeclaringType.FullName;
			}

			return s;
		}

		/// <summary>
		/// Maps the full CLR name of a built-in type to its C# keyword, e.g. "System.Int32" to
		/// "int". It also accepts the bare "Void" and returns any other name unchanged.
		/// </summary>
		public static string GetTypeNameInCS(string clrType)
		{
			switch(clrType)
			{
				case "System.String":   return "string";
				case "System.SByte":    return "sbyte";
				case "System.Byte":     return "byte";
				case "System.Int16":    return "short";
				case "System.UInt16":   return "ushort";
				case "System.Int32":    return "int";
				case "System.UInt32":   return "uint";
				case "System.Int64":    return "long";
				case "System.UInt64":   return "ulong";
				case "System.Char":     return "char";
				case "System.Single":   return "float";
				case "System.Double":   return "double";
				case "System.Boolean":  return "bool";
				case "System.Decimal":  return "decimal";
				case "System.Void":     return "void";
				case "Void":     return "void";
				case "System.Object":     return "object";
			}

			return clrType;
		}
	}
}
