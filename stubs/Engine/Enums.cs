// Stand-in for UnityEngine's attributes and enums (KeyCode, SystemLanguage, HideFlags) with Unity's values.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	public abstract class PropertyAttribute : Attribute { }
	public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
	public class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
	public class RangeAttribute : PropertyAttribute
	{
		public RangeAttribute(float min, float max) { }
	}

	[Flags]
	public enum HideFlags { None = 0, HideAndDontSave = 61 }

	// The languages of the translations (I2Languages.csv), and Unknown.
	public enum SystemLanguage { English = 10, French = 14, Russian = 30, Spanish = 34, Unknown = 42 }

	public enum KeyCode { Escape = 27 }
}
