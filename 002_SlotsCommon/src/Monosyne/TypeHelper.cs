/*
 * Reflection helpers built on TypeInfo, covering interface collection, generic-definition checks,
 * first generic argument lookup, declared-method lookup and assignability.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Slots.Common
{
	internal static class TypeHelper
	{
		/// <summary>
		/// A null type yields an empty sequence. For an interface type the result includes the type
		/// itself.
		/// </summary>
		internal static IEnumerable<Type> GetBaseInterfaceType(Type type)
		{
			bool isNullType = type == null;
			IEnumerable<Type> result;
			if (isNullType)
			{
				result = new Type[0];
			}
			else
			{
				List<Type> list = type.GetTypeInfo().ImplementedInterfaces.ToList<Type>();
				// Iterates a snapshot array because AddRange grows the list during the loop.
				// Recursion on each interface re-adds inherited ones, and Distinct later removes
				// those duplicates.
				foreach (Type implementedInterface in list.ToArray())
				{
					list.AddRange(TypeHelper.GetBaseInterfaceType(implementedInterface));
				}
				bool isInterface = type.GetTypeInfo().IsInterface;
				if (isInterface)
				{
					list.Add(type);
				}
				result = list.Distinct<Type>();
			}
			return result;
		}

		internal static bool DirectlyClosesGeneric(Type type, Type openType)
		{
			// Only the type itself is compared, not its base types, so List<int> against
			// typeof(List<>) is true but a subclass of List<int> is false.
			bool isNullType = type == null;
			bool result;
			if (isNullType)
			{
				result = false;
			}
			else
			{
				bool isGenericType = type.GetTypeInfo().IsGenericType;
				if (isGenericType)
				{
					bool closesOpenType = type.GetGenericTypeDefinition() == openType;
					if (closesOpenType)
					{
						result = true;
						return result;
					}
				}
				result = false;
			}
			return result;
		}

		internal static Type GetFirstGenericType<T>() where T : class
		{
			return TypeHelper.GetFirstGenericType(typeof(T));
		}

		internal static Type GetFirstGenericType(Type type)
		{
			// First throws InvalidOperationException when GenericTypeArguments is empty, for
			// example for a non-generic or open generic type.
			return type.GetTypeInfo().GenericTypeArguments.First<Type>();
		}

		internal static MethodInfo GetMethod(Type type, string methodName)
		{
			// GetDeclaredMethod sees only methods declared on this type, not inherited ones.
			return type.GetTypeInfo().GetDeclaredMethod(methodName);
		}

		internal static bool IsAssignableFrom(this Type type, Type specifiedType)
		{
			return type.GetTypeInfo().IsAssignableFrom(specifiedType.GetTypeInfo());
		}
	}
}
