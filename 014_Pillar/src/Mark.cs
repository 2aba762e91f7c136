// Stand-in for Mark, the string table that hides the stirrup calculator's patterns, texts and
// notes (Gujin.cs) behind numeric ids. The table is not here and nothing is decoded: each call
// returns the id it was given, as text.
namespace Pillar
{
    static class Mark
    {
        public static string ToString(int id) { return id.ToString(); }
    }
}
