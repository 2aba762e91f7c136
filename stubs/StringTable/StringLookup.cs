// Stand-in for StringTable.StringLookup, the string table that hides the slab calculators' column
// names, labels and messages behind numeric ids. The table is not here and nothing is decoded:
// each call returns the id it was given, as text.
namespace StringTable
{
    public static class StringLookup
    {
        public static string ejmAsiCMZ(int id) { return id.ToString(); }
    }
}
