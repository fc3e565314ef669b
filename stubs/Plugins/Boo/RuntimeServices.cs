// Stand-in for Boo.Lang.Runtime.RuntimeServices: the conversions and string addition that decompiled UnityScript calls.
using System;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }
		public static string op_Addition(object lhs, string rhs) { return lhs + rhs; }

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			if (value is IConvertible && (toType.IsPrimitive || toType == typeof(decimal) || toType == typeof(string)))
				return Convert.ChangeType(value, toType);
			if (toType.IsEnum) return Enum.ToObject(toType, value);
			foreach (Type owner in new[] { toType, value.GetType() })
				foreach (MethodInfo m in owner.GetMethods(BindingFlags.Public | BindingFlags.Static))
					if ((m.Name == "op_Implicit" || m.Name == "op_Explicit") && m.ReturnType == toType
						&& m.GetParameters()[0].ParameterType.IsInstanceOfType(value))
						return m.Invoke(null, new[] { value });
			throw new InvalidCastException("Cannot convert from '" + value.GetType() + "' to '" + toType + "'.");
		}
	}
}
