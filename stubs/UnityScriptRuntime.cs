// Stand-in for UnityScript's runtime helpers (UnityScript.Lang.UnityRuntimeServices), which can't
// be had here. Only the members that the compiled UnityScript calls, working by reflection.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		/// <summary>Reads a public property or field of that name.</summary>
		public static object GetProperty(object target, string name)
		{
			Type type = target.GetType();
			PropertyInfo property = type.GetProperty(name);
			if (property != null)
			{
				return property.GetValue(target);
			}
			FieldInfo field = type.GetField(name);
			if (field == null)
			{
				throw new MissingMemberException(type.Name, name);
			}
			return field.GetValue(target);
		}
		
		/// <summary>
		/// Calls the public method of that name that takes as many arguments, each converted to
		/// its parameter's type.
		/// </summary>
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			Type type = target.GetType();
			MethodInfo method = type.GetMethods().FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
			if (method == null)
			{
				throw new MissingMethodException(type.Name, name);
			}
			ParameterInfo[] parameters = method.GetParameters();
			object[] values = new object[args.Length];
			for (int i = 0; i < args.Length; i++)
			{
				values[i] = RuntimeServices.Coerce(args[i], parameters[i].ParameterType);
			}
			return method.Invoke(target, values);
		}
		
		public static IEnumerator GetEnumerator(object value)
		{
			return ((IEnumerable) value).GetEnumerator();
		}
		
		/// <summary>
		/// Writes a changed loop variable back into its collection; the enumerators here are plain
		/// ones, so there is nothing to write back.
		/// </summary>
		public static void Update(IEnumerator enumerator, object newValue)
		{
		}
	}
}
