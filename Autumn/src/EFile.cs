/*
 * Extends FileStream with methods that write and read bools, 32-bit integers, doubles and
 * length-prefixed UTF-8 strings in the machine's byte order through BitConverter; a file must be
 * read back in the order it was written. ZhangLin converts between degrees and radians.
 */
using System;
using System.IO;
using System.Text;

namespace Autumn
{
    /// <summary>
    /// 二进制文件读写。字符串为 4 字节长度加 UTF-8 字节。
    /// </summary>
    public class EFile : FileStream
    {
        public EFile(string path, FileMode mode) : base(path, mode) { }

        public void Write(byte[] b) { Write(b, 0, b.Length); }
        /// <summary>
        /// One byte, 1 or 0; RedBool takes any nonzero byte as true.
        /// </summary>
        public void WriteBool(bool b) { WriteByte((byte)(b ? 1 : 0)); }
        public void WriteInt32(int n) { Write(BitConverter.GetBytes(n)); }
        public void WriteDouble(double d) { Write(BitConverter.GetBytes(d)); }
        public void WriteString(string s)
        {
            byte[] b = Encoding.UTF8.GetBytes(s ?? "");
            // The prefix counts bytes, not characters: "墙" is written as 3 then 3 bytes.
            WriteInt32(b.Length);
            Write(b);
        }

        private byte[] Red(int n)
        {
            byte[] b = new byte[n];
            // Read may return fewer bytes than asked, so it loops until n are filled; end of file
            // throws EndOfStreamException.
            for (int i = 0; i < n; ) { int k = Read(b, i, n - i); if (k <= 0) throw new EndOfStreamException(); i += k; }
            return b;
        }
        public int RedByte() { return Red(1)[0]; }
        public bool RedBool() { return RedByte() != 0; }
        public int RedInt32() { return BitConverter.ToInt32(Red(4), 0); }
        public double RedDouble() { return BitConverter.ToDouble(Red(8), 0); }
        public string RedString() { return Encoding.UTF8.GetString(Red(RedInt32())); }
    }

    /// <summary>
    /// 角度换算
    /// </summary>
    public static class ZhangLin
    {
        public static double ToDu(double a) { return a * 180 / Math.PI; }
        public static double ToHu(double a) { return a * Math.PI / 180; }
    }
}
