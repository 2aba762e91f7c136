// Stands in for the obfuscator's string table (StringStore.Strings) and its module initialiser
// (ModuleInit.Loader). The table is not decoded: Get gives back the id it was given, as text.
namespace WallColumn.StringStore
{
    internal static class Strings
    {
        internal static string Get(int id) { return id.ToString(); }
    }
}

namespace WallColumn.ModuleInit
{
    internal static class Loader
    {
        internal static void Run() { AssemblyInitializer.Initialize(); }
    }
}

// Post: a namespace several files import (using Post;); none of their types lives in it.
namespace Post
{
}
