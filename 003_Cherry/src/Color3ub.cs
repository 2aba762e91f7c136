using System;
using System.Linq;

namespace Cherry
{
    /// <summary>
    /// RGB colour of an entity. ToString gives "R,G,B", which the string constructor reads back;
    /// text that does not parse gives black.
    /// </summary>
    public struct Color3ub : OpenGLV.IRGB
    {
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        public Color3ub(int r, int g, int b) : this() { R = (byte)r; G = (byte)g; B = (byte)b; }
        public Color3ub(byte[] b) : this(b[0], b[1], b[2]) { }
        public Color3ub(string s) : this()
        {
            byte[] v = (s ?? "").Split(',').Select(t => { byte.TryParse(t.Trim(), out byte n); return n; }).ToArray();
            if (v.Length == 3) { R = v[0]; G = v[1]; B = v[2]; }
        }
        public static implicit operator Color3ub(string s) { return new Color3ub(s); }
        public byte[] Bytes { get { return new byte[] { R, G, B }; } }
        public static bool operator ==(Color3ub a, Color3ub b) { return a.R == b.R && a.G == b.G && a.B == b.B; }
        public static bool operator !=(Color3ub a, Color3ub b) { return !(a == b); }
        public override bool Equals(object o) { return o is Color3ub && this == (Color3ub)o; }
        public override int GetHashCode() { return R << 16 | G << 8 | B; }
        public override string ToString() { return R + "," + G + "," + B; }

        static Color3ub N(string n) { System.Drawing.Color c = System.Drawing.Color.FromName(n); return new Color3ub(c.R, c.G, c.B); }
        public static readonly Color3ub White = N("White"), Black = N("Black"), Red = N("Red"), Green = N("Green"), Blue = N("Blue"),
            Yellow = N("Yellow"), Cyan = N("Cyan"), Gold = N("Gold"), Gray = N("Gray"), Lime = N("Lime"), Magenta = N("Magenta"),
            Orange = N("Orange"), OrangeRed = N("OrangeRed"), Orchid = N("Orchid"), Pink = N("Pink"), RoyalBlue = N("RoyalBlue"),
            SkyBlue = N("SkyBlue"), SlateBlue = N("SlateBlue"), SlateGray = N("SlateGray"), Wheat = N("Wheat"),
            DarkOrange = N("DarkOrange"), DarkSlateBlue = N("DarkSlateBlue"), DeepPink = N("DeepPink"),
            DeepSkyBlue = N("DeepSkyBlue"), Fuchsia = N("Fuchsia");
    }

    /// <summary>RGB colour with alpha.</summary>
    public struct Color4ub
    {
        public byte R, G, B, A;
        public Color4ub(Color3ub c, int a) { R = c.R; G = c.G; B = c.B; A = (byte)a; }
    }

    public enum PromptStatus { None, Cancel, OK }

    /// <summary>Cursor kinds for Drawing.CursorV: 0 none, 1 pick box, 2 cross, Catch cross with pick box.</summary>
    public class CursorValue
    {
        public const int Catch = 3;
    }

    public static class DrawHelper
    {
        public static double CDbl(string s) { return ZAN.CDbl(s); }
    }
}

namespace Resources2
{
    /// <summary>
    /// Stands in for the hidden message table: it decodes nothing and gives back the id as text.
    /// </summary>
    static class Messages
    {
        public static string GetString(int id) { return id.ToString(); }
    }
}
