// Stand-ins for the obfuscator's hidden-string tables (etN7ru9NaY2PIZ7XEE, StringPool,
// LSettingFunc.LiangCun) and the decrypter of old encrypted beam files (ECode). The tables are not
// here and nothing is decoded: each lookup returns the id it was given, as text, and Decrypto
// returns the text unchanged.
namespace eTx3cVImML9DIa6P9h
{
    public static class etN7ru9NaY2PIZ7XEE
    {
        public static string ejmAsiCMZ(int id) { return id.ToString(); }
    }

    public static class StringPool
    {
        public static string ejmAsiCMZ(int id) { return id.ToString(); }
    }
}

namespace Code
{
    public class HiddenStrings
    {
        public string this[int id] { get { return id.ToString(); } }
    }

    public class ECode
    {
        public string Decrypto(string txt) { return txt; }
    }
}

// Namespaces the files import but take nothing from.
namespace LiangJing { }
namespace Geo { }
namespace Table { }
namespace Entity3D { }
namespace Seltetix.DBA { }
