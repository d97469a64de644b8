// Stand-in for EasyEditor's VisibilityAttribute: in the Unity Editor it shows a field in the
// inspector only while another field has a given value. Nothing reads it at run time.
using System;

namespace EasyEditor
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class VisibilityAttribute : Attribute
	{
		public VisibilityAttribute(string id, object value) { }
	}
}
