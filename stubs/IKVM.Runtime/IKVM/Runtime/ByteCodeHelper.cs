// Stands in for IKVM.Runtime.ByteCodeHelper: the runtime calls converted code makes to reach classes and members
// that were not present when it was converted. A class is looked up by its Java name among the loaded .NET types.
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using ikvm.@internal;

namespace IKVM.Runtime
{
	public static class ByteCodeHelper
	{
		private const BindingFlags AnyMember = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		public static java.lang.Class DynamicClassLiteral(string clazz, CallerID callerId)
		{
			return new java.lang.Class(ResolveType(clazz));
		}

		public static object DynamicCast(object obj, java.lang.Class clazz)
		{
			if (obj != null && !clazz.isInstance(obj))
			{
				throw new java.lang.ClassCastException(obj.GetType().FullName + " cannot be cast to " + clazz.getName());
			}
			return obj;
		}

		/// <summary>
		/// Binds a member to a handle of type T. The kind is the JVM method handle kind (1 getField, 2 getStatic,
		/// 3 putField, 4 putStatic, 5 invokeVirtual, 6 invokeStatic, 7 invokeSpecial, 8 newInvokeSpecial,
		/// 9 invokeInterface); the receiver, where there is one, is the handle's first argument. The member is
		/// matched by name and number of arguments.
		/// </summary>
		public static T DynamicBinderMemberLookup<T>(int kind, string clazz, string name, string sig, CallerID callerId) where T : Delegate
		{
			Type type = ResolveType(clazz);
			MethodInfo invoke = typeof(T).GetMethod("Invoke");
			ParameterExpression[] parameters = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType)).ToArray();
			bool hasReceiver = kind == 1 || kind == 3 || kind == 5 || kind == 7 || kind == 9;
			Expression receiver = hasReceiver ? Expression.Convert(parameters[0], type) : null;
			ParameterExpression[] args = parameters.Skip(hasReceiver ? 1 : 0).ToArray();
			Expression body;
			if (kind >= 1 && kind <= 4)
			{
				FieldInfo field = type.GetField(name, AnyMember) ?? throw new java.lang.NoSuchFieldError(clazz + "." + name);
				body = Expression.Field(field.IsStatic ? null : receiver, field);
				if (kind >= 3)
				{
					body = Expression.Assign(body, ConvertTo(args[0], field.FieldType));
				}
			}
			else if (kind == 8)
			{
				ConstructorInfo constructor = type.GetConstructors(AnyMember).FirstOrDefault(c => c.GetParameters().Length == args.Length)
					?? throw new java.lang.NoSuchMethodError(clazz + ".<init>" + sig);
				body = Expression.New(constructor, ConvertAll(args, constructor.GetParameters()));
			}
			else
			{
				MethodInfo method = type.GetMethods(AnyMember).FirstOrDefault(m => m.Name == name && m.IsStatic == !hasReceiver && m.GetParameters().Length == args.Length)
					?? throw new java.lang.NoSuchMethodError(clazz + "." + name + sig);
				body = Expression.Call(method.IsStatic ? null : receiver, method, ConvertAll(args, method.GetParameters()));
			}
			body = invoke.ReturnType == typeof(void) ? Expression.Block(typeof(void), body) : ConvertTo(body, invoke.ReturnType);
			return Expression.Lambda<T>(body, parameters).Compile();
		}

		private static Type ResolveType(string clazz)
		{
			string name = clazz.Replace('$', '+');
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(name, false);
				if (type != null)
				{
					return type;
				}
			}
			throw new java.lang.NoClassDefFoundError(clazz.Replace('.', '/'));
		}

		private static Expression[] ConvertAll(ParameterExpression[] args, ParameterInfo[] targets)
		{
			return args.Select((a, i) => ConvertTo(a, targets[i].ParameterType)).ToArray();
		}

		private static Expression ConvertTo(Expression value, Type type)
		{
			return value.Type == type ? value : Expression.Convert(value, type);
		}
	}
}
