/*
 * Holds empty constructors and an empty Initialize, each marked NoInlining so the JIT keeps every
 * call as a real call.
 */
using System.Runtime.CompilerServices;

namespace WallColumn
{
    internal class AssemblyInitializer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static AssemblyInitializer()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AssemblyInitializer()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        private static bool initialized;
    }
}
