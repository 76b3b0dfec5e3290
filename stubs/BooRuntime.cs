// Stand-in for Boo's runtime helpers (Boo.Lang.Runtime.RuntimeServices), which NuGet does not
// serve. Only the members that the compiled UnityScript calls, doing their work on boxed values.
using System;
using UnityScript.Lang;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Numbers compare by value whatever their boxed type; anything else by Equals.</summary>
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == null || rhs == null)
			{
				return lhs == rhs;
			}
			if (IsNumber(lhs) && IsNumber(rhs))
			{
				return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			}
			return lhs.Equals(rhs);
		}
		
		/// <summary>
		/// Addition with a string on either side joins text. Otherwise int with int stays int
		/// (division drops the fraction) and any other pair of numbers gives a float.
		/// </summary>
		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			if (operatorName == "op_Addition" && (lhs is string || rhs is string))
			{
				return string.Empty + lhs + rhs;
			}
			double a = Convert.ToDouble(lhs);
			double b = Convert.ToDouble(rhs);
			switch (operatorName)
			{
			case "op_LessThan":
				return a < b;
			case "op_LessThanOrEqual":
				return a <= b;
			case "op_GreaterThanOrEqual":
				return a >= b;
			}
			double result;
			switch (operatorName)
			{
			case "op_Addition":
				result = a + b;
				break;
			case "op_Subtraction":
				result = a - b;
				break;
			case "op_Multiply":
				result = a * b;
				break;
			case "op_Division":
				result = a / b;
				break;
			default:
				throw new MissingMethodException(operatorName);
			}
			// The cast to int drops the fraction toward zero, as int division does.
			if (lhs is int && rhs is int)
			{
				return (int) result;
			}
			return (float) result;
		}
		
		public static bool ToBool(object value)
		{
			if (value == null)
			{
				return false;
			}
			if (value is bool)
			{
				return (bool) value;
			}
			if (IsNumber(value))
			{
				return Convert.ToDouble(value) != 0;
			}
			return true;
		}
		
		/// <summary>Indexes the target array, or the member of it named, with the given indexes.</summary>
		public static object GetSlice(object target, string name, object[] args)
		{
			if (name != string.Empty)
			{
				target = UnityRuntimeServices.GetProperty(target, name);
			}
			return ((Array) target).GetValue(Array.ConvertAll(args, Convert.ToInt32));
		}
		
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value))
			{
				return value;
			}
			return Convert.ChangeType(value, toType);
		}
		
		public static int UnboxInt32(object value)
		{
			return Convert.ToInt32(value);
		}
		
		public static bool UnboxBoolean(object value)
		{
			return Convert.ToBoolean(value);
		}
		
		public static string op_Addition(string lhs, string rhs)
		{
			return lhs + rhs;
		}
		
		private static bool IsNumber(object value)
		{
			return value is int || value is float || value is double;
		}
	}
}
