// Stand-in for E_Copy, which turns a byte array into a hidden message. Nothing is decoded: the
// bytes come back as their numbers, as text.
namespace Floor
{
    public class E_Copy
    {
        public string ByteToString(byte[] b) { return string.Join(",", b); }
    }
}
