/*
 * Fills static delegate fields at run time. Bind turns its argument into a type token. For each
 * public field of that type, it turns the field's own token into a method token and stores a
 * delegate of that type bound to that method. The static constructor sets ManifestModule once,
 * before any Bind call.
 */
using System.Runtime.CompilerServices;

namespace WallColumn.Runtime
{
    internal class DelegateBinder
    {
        internal delegate void ObjectCallback(object o);
        internal static global::System.Reflection.Module ManifestModule;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Bind(int typemdt)
        {
            global::System.Type type = ManifestModule.ResolveType(33554432 + typemdt);
            global::System.Reflection.FieldInfo[] fields = type.GetFields();
            foreach (global::System.Reflection.FieldInfo fieldInfo in fields)
            {
                global::System.Reflection.MethodInfo method = (global::System.Reflection.MethodInfo)ManifestModule.ResolveMethod(fieldInfo.MetadataToken + 100663296);
                // The target is null, so the fields must be static, and the resolved type must
                // itself be a delegate type.
                fieldInfo.SetValue(null, global::System.Delegate.CreateDelegate(type, method));
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DelegateBinder()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static DelegateBinder()
        {
            ManifestModule = typeof(DelegateBinder).Assembly.ManifestModule;
        }
    }

}
