/*
 * Lets the Windows Forms designer serialize a TreeListNode as a call to its parameterless
 * constructor. CanConvertTo reports InstanceDescriptor support, and ConvertTo builds that
 * descriptor, handing other targets or values to the base converter.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace SE.Controls.TreeListView
{
	public class TreeListNodeConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor)) return true;
			return base.CanConvertTo (context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor) && value is TreeListNode)
			{
				TreeListNode aNode = (TreeListNode)value;
				ConstructorInfo aConstructor = typeof(TreeListNode).GetConstructor(new Type[0]);
				if (aConstructor != null)
				{
					// Null arguments match the empty constructor; false marks the description
					// incomplete, so the serializer also writes the node's properties.
					return new InstanceDescriptor(aConstructor, null, false);
				}
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

	}
}
