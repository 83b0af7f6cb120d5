// Stand-in for the script runtime that converted UnityScript code calls (Boo.Lang, Boo.Lang.Runtime,
// UnityScript.Lang): late-bound member access, slices, coercion and the dynamic Array.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

namespace Boo.Lang
{
	public class Hash : Hashtable { }
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>Calls a method by name, choosing the overload that the arguments' runtime types fit.</summary>
		public static object Invoke(object target, string name, object[] args)
		{
			MethodInfo method = target.GetType().GetMethods(Members).First(m => m.Name == name && !m.IsGenericMethod && Fits(m.GetParameters(), args));
			try { return method.Invoke(target, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		private static bool Fits(ParameterInfo[] parameters, object[] args)
		{
			return parameters.Length == args.Length && parameters.Zip(args, (p, a) => a == null ? !p.ParameterType.IsValueType : p.ParameterType.IsInstanceOfType(a)).All(fit => fit);
		}

		public static void SetProperty(object target, string name, object value)
		{
			PropertyInfo p = target.GetType().GetProperty(name);
			if (p != null) p.SetValue(target, Coerce(value, p.PropertyType));
			else
			{
				FieldInfo f = target.GetType().GetField(name, Members);
				f.SetValue(target, Coerce(value, f.FieldType));
			}
		}

		internal static object GetProperty(object target, string name)
		{
			PropertyInfo p = target.GetType().GetProperty(name);
			return p != null ? p.GetValue(target) : target.GetType().GetField(name, Members).GetValue(target);
		}

		/// <summary>With an empty name, indexes a list by number or a dictionary by key.</summary>
		public static object GetSlice(object target, string name, object[] args)
		{
			object source = name.Length == 0 ? target : GetProperty(target, name);
			return source is IList list && args[0] is int i ? list[i] : ((IDictionary)source)[args[0]];
		}

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
		}

		public static float UnboxSingle(object value)
		{
			return Convert.ToSingle(value, CultureInfo.InvariantCulture);
		}

		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			if (operatorName != "op_Subtraction") throw new MissingMethodException(operatorName);
			double result = Convert.ToDouble(lhs) - Convert.ToDouble(rhs);
			return lhs is int && rhs is int ? (object)(int)result : (float)result;
		}

		public static bool EqualityOperator(object lhs, object rhs)
		{
			return Equals(lhs, rhs);
		}
	}
}

namespace UnityScript.Lang
{
	/// <summary>The script language's dynamic list; setting an index past the end grows it.</summary>
	public class Array : ArrayList
	{
		public Array() { }
		public Array(params object[] items) : base(items) { }

		public int length { get { return Count; } }

		public override object this[int index]
		{
			get { return base[index]; }
			set
			{
				while (Count <= index) Add(null);
				base[index] = value;
			}
		}
	}

	public static class UnityRuntimeServices
	{
		/// <summary>Calls a method by name; an IEnumerator result is started as a coroutine on a script target.</summary>
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			object result = Boo.Lang.Runtime.RuntimeServices.Invoke(target, name, args);
			if (result is IEnumerator routine && scriptBaseType.IsInstanceOfType(target)) ((MonoBehaviour)target).StartCoroutine(routine);
			return result;
		}

		public static object GetProperty(object target, string name)
		{
			return Boo.Lang.Runtime.RuntimeServices.GetProperty(target, name);
		}
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value)
		{
			return int.Parse(value, CultureInfo.InvariantCulture);
		}
	}
}
