/*
 * Resolves a type in the manifest module from a row number, then fills each of its public static
 * fields with a delegate of that type. Each delegate is bound to a method resolved from the
 * field's own token.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;

namespace DelegateBinding
{
	internal class DelegateBinder
	{
		internal static Module module;

		internal delegate void ObjectCallback(object o);

		internal static void BindDelegates(int typemdt)
		{
			// 33554432 is 0x02000000, the type-definition token prefix, so typemdt is a table row
			// index.
			Type type = DelegateBinder.module.ResolveType(33554432 + typemdt);
			FieldInfo[] fields = type.GetFields();
			foreach (FieldInfo fieldInfo in fields)
			{
				// For example, field token 0x04000003 plus 0x06000000 gives 0x0A000003, a
				// member-reference token.
				MethodInfo methodInfo = (MethodInfo)DelegateBinder.module.ResolveMethod(fieldInfo.MetadataToken + 100663296);
				fieldInfo.SetValue(null, Delegate.CreateDelegate(type, methodInfo));
			}
		}

		public DelegateBinder()
		{
			ProtectionRuntime.Initializer.Run();
		}

		static DelegateBinder()
		{
			ProtectionRuntime.Initializer.Run();
			DelegateBinder.module = typeof(DelegateBinder).Assembly.ManifestModule;
		}
	}
}
