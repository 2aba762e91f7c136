/*
 * Loads two stroke-font tables from a font folder and renders text from them, either as OpenGL
 * line strips through VGL or as lines on a System.Drawing Graphics. OpenFontFile fills CharS1 and
 * CharS2. The drawing and measuring methods then look up each character in CharS1 first, then in
 * CharS2, then in a small built-in fallback for the full-width comma and full stop, and skip
 * anything else. Glyph bytes are read as pen commands that move a cursor and emit points while the
 * pen is down. The OpenGL text methods compose translate, rotate and scale on the VGL matrix
 * stack. When ZAN.WriteData is set, they also append a binary record describing the text to
 * ZAN.DataS.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Threading;
using OpenGLV;
using Bamboo;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace Cherry
{
    public static class SHX
    {
        /// <summary>
        /// Shapes read from gbcbig_unifont.bin, keyed by character. DrawChar multiplies their
        /// movements by 4 and GetWidth gives each one a 77-unit advance. Until OpenFontFile has
        /// filled the tables, every lookup misses, so characters draw nothing and add no width.
        /// </summary>
        public static SortedList<char, byte[]> CharS1 = new SortedList<char, byte[]>();
        /// <summary>
        /// Shapes read from gbcbig.shx, keeping only the bytes after each shape's first zero byte.
        /// They are drawn at scale 1 with a 60-unit advance in GetWidth. CharS1 is always checked
        /// first, so a character found in both tables uses its CharS1 entry.
        /// </summary>
        public static SortedList<char, byte[]> CharS2 = new SortedList<char, byte[]>();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static void OpenFontFile(string ps)
        {
            // Each file is optional, and a missing one leaves its table unchanged. The unifont
            // file is loaded before the shape file. Paths are built by appending a forward slash
            // and the file name to ps.
            if (System.IO.File.Exists(ps + "/gbcbig_unifont.bin"))
            {
                OpenUniFile(ps + "/gbcbig_unifont.bin");
            }
            if (System.IO.File.Exists(ps + "/gbcbig.shx"))
            {
                OpenBigFile(ps + "/gbcbig.shx");
            }
        }

        /// <summary>
        /// Fallback polyline for the full-width comma, stored as x,y pairs in glyph units, where
        /// 100 units equal the text height H. DrawChar2 draws it when neither table holds the
        /// character.
        /// </summary>
        private static double[] NUM_1 = new double[] { 
            18.4, 2.4,
            24, 3.48,
            29.8, 8,
            32, 14,
            32, 20.8,
            31.4, 23.04,
            29.84, 24.8,
            27.56, 25.4,
            25.2, 24.8,
            23.6, 23.12,
            22.8, 20.8,
            23.52, 18.48,
            25.2, 16.8,
            27.56, 16.24,
            29.84, 16.8,
            31.44, 18.56 };
        /// <summary>
        /// Fallback polyline for the full-width full stop. Its first and last pairs are both (12,
        /// 8.5), so the line strip closes on itself.
        /// </summary>
        private static double[] NUM_2 = new double[] { 
            12, 8.5,
            14.34, 14.15,
            20, 16.5,
            25.65, 14.15,
            28, 8.5,
            25.65, 2.843,
            20,   0.5,
            14.34, 2.843,
            12, 8.5 };

        /// <summary>
        /// Reads the unifont file as an 81-byte header followed by records. Each record is a 2-byte
        /// character, a 2-byte length A and then A shape bytes, decoded with BitConverter in
        /// machine byte order. Example: a 105-byte file leaves 24 bytes after the header, which a
        /// record with A = 10 (14 bytes) and one with A = 6 (10 bytes) use up exactly. A character
        /// seen twice keeps its first shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private static void OpenUniFile(string pth)
        {
            System.IO.FileStream fs = new System.IO.FileStream(pth, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
            Byte[] bin = new Byte[81];
            fs.Read(bin, 0, 81);
            // Bytes still to consume after the header. Each record lowers this by its length plus
            // 4 for its two 2-byte fields.
            int l_count = (int)fs.Length - 81;
            while (l_count > 0)
            {
                Byte[] bS = new Byte[2];
                fs.Read(bS, 0, 2);
                Char S = BitConverter.ToChar(bS, 0);
                Byte[] bA = new Byte[2];
                fs.Read(bA, 0, 2);
                Int16 A = BitConverter.ToInt16(bA, 0);
                Byte[] b3 = new Byte[A];
                fs.Read(b3, 0, A);
                if (!CharS1.ContainsKey(S))
                {
                    CharS1.Add(S, b3);
                }
                l_count -= A + 4;
            }
            fs.Close();
            // The full-width semicolon and parentheses reuse the shapes of ';', '<' and '>',
            // overwriting any shape the file gave them. The indexer throws KeyNotFoundException if
            // any of those three keys is absent.
            CharS1['；'] = CharS1[';'];
            CharS1['（'] = CharS1['<'];
            CharS1['）'] = CharS1['>'];
        }
        /// <summary>
        /// Reads the whole shape file into memory and parses it from fixed offsets: a 2-byte NUMCHR
        /// at 25, a 2-byte TYPES at 27, and from offset 35 a run of index entries. Each entry holds
        /// a 2-byte CODE, a 2-byte NUMBYTES and a 4-byte OFFSET. A first pass collects the entries,
        /// and a second copies each shape's bytes out of bin into CharS2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private static void OpenBigFile(string pth)
        {
            System.IO.FileStream fs = new System.IO.FileStream(pth, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
            Byte[] bin = new Byte[fs.Length];
            fs.Read(bin, 0, bin.Length);
            Byte[] bNUMCHR = new Byte[2];
            Array.Copy(bin, 25, bNUMCHR, 0, 2);
            Int16 NUMCHR = BitConverter.ToInt16(bNUMCHR, 0);
            Byte[] bTYPES = new Byte[2];
            Array.Copy(bin, 27, bTYPES, 0, 2);
            Int16 TYPES = BitConverter.ToInt16(bTYPES, 0);
            Byte[] b0x40 = new Byte[2];
            Array.Copy(bin, 31, b0x40, 0, 2);
            Int16 _0x40 = BitConverter.ToInt16(b0x40, 0);
            Byte[] bHw = new Byte[2];
            Array.Copy(bin, 33, bHw, 0, 2);
            Int16 Hw = BitConverter.ToInt16(bHw, 0);
            int iLoc = 35;
            List<SHXCHR> chrS = new List<SHXCHR>();
            // TYPES entries are read, but entry 0 is not stored. CODE goes through Chr, so the
            // character a code maps to depends on the current culture's ANSI code page.
            for (Int16 i = 0; i < TYPES; i++)
            {
                Byte[] bCODE = new Byte[2];
                Array.Copy(bin, iLoc, bCODE, 0, 2);
                Int16 CODE = BitConverter.ToInt16(bCODE, 0);
                Byte[] bNUMBYTES = new Byte[2];
                Array.Copy(bin, iLoc + 2, bNUMBYTES, 0, 2);
                Int16 NUMBYTES = BitConverter.ToInt16(bNUMBYTES, 0);
                Byte[] bOFFSET = new Byte[4];
                Array.Copy(bin, iLoc + 4, bOFFSET, 0, 4);
                int OFFSET = BitConverter.ToInt32(bOFFSET, 0);
                if (i > 0)
                {
                    chrS.Add(new SHXCHR(Chr(CODE),
                        NUMBYTES,
                        OFFSET));
                }
                // The cursor steps by the header value NUMCHR, so the spacing between entries is
                // whatever the file stores at offset 25.
                iLoc += NUMCHR;
            }
            for (int i = 0; i < chrS.Count; i++)
            {
                int NUMBYTES = chrS[i].A;
                int OFFSET = chrS[i].B;
                Byte[] binS = new Byte[NUMBYTES];
                Array.Copy(bin, OFFSET, binS, 0, NUMBYTES);
                // Scans for the first zero byte and keeps only the bytes after it. Example: shape
                // bytes 41 42 00 01 8C 00 give j = 2 and ii = 3, so CharS2 receives 01 8C 00.
                for (int j = 0; j < binS.Length; j++)
                {
                    if (binS[j] == 0)
                    {
                        int ii = binS.Length - j - 1;
                        // A zero in the last position leaves nothing after it, and a shape with no
                        // zero is never stored. In both cases the character stays absent from
                        // CharS2.
                        if (ii <= 0)
                        {
                            break;
                        }
                        Byte[] bi = new Byte[ii];
                        Array.Copy(binS, j + 1, bi, 0, ii);
                        // A repeated character keeps its first shape.
                        if (CharS2.ContainsKey(chrS[i].S))
                        {
                            break;
                        }
                        CharS2.Add(chrS[i].S, bi);
                        break;
                    }
                }
            }
            // Removing these two sends the full-width comma and full stop to the built-in NUM_1
            // and NUM_2 polylines in DrawChar and to the fixed 60-unit width in GetWidth, unless
            // CharS1 holds them.
            CharS2.Remove('，');
            CharS2.Remove('。');
        }
        /// <summary>
        /// One index entry from the shape file: S is the decoded character, A the byte count and B
        /// the absolute offset of the shape bytes within the file.
        /// </summary>
        private struct SHXCHR
        {
            public char S;
            public short A;
            public int B;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public SHXCHR(char a, short b, int c)
            {
                this.S = a;
                this.A = b;
                this.B = c;
            }
        }
        /// <summary>
        /// Draws txt at height H, centred on the midpoint of the segment spt-ept and running along
        /// its direction. It is shifted panyi perpendicular to the segment and stretched
        /// horizontally by Fz. Returns the drawn width l1 * H2 in drawing units. Directions above
        /// 95 and up to 275 degrees are turned by 180 so the text never reads upside down, and
        /// panyi is mirrored so the text band stays on the same side of the line.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static double DrawText(string txt, Point2D spt, Point2D ept, double H, double panyi = 0, double Fz = 1)
        {
            // Blank text is replaced by '.', which is both drawn and recorded.
            if (txt.Trim() == "")
            {
                txt = ".";
            }
            Line2D tL = new Line2D(spt, ept);
            double angi = tL.Angle.ToDu();
            double Lxi = tL.Length / 2;
            bool ISN = false;
            // Angles above 275 become negative (300 becomes -60), so the final rotation always
            // lies between -85 and 95 degrees. ISN records whether the 180-degree flip below was
            // taken.
            if (angi > 275)
            {
                angi -= 360;
                ISN = false;
            }
            else if (angi > 95)
            {
                // Example: a line pointing at 180 degrees is drawn at 0. Lxi turns negative, so
                // the origin still moves from spt to the midpoint. A band from panyi to panyi + H
                // becomes one from -panyi - H to -panyi, which the flip maps back onto the same
                // side.
                angi -= 180;
                Lxi = -Lxi;
                panyi = -panyi - H;
                ISN = true;
            }
            // Transform order: move to spt, rotate to the line, move out to the midpoint and the
            // perpendicular offset, then move back by half of GetWidth so the string is centred
            // there. Each glyph then gets its own push, scale and pop.
            VGL.glPushMatrix();
            VGL.glTranslated(spt.X, spt.Y, 0);
            VGL.glRotated(angi, 0, 0, 1);
            VGL.glTranslated(Lxi, panyi, 0);
            double Lx = GetWidth(txt, H, Fz);
            VGL.glTranslated(-Lx / 2.0, 0, 0);
            CharEnumerator chen = txt.GetEnumerator();
            double l1 = 0;
            // Glyph coordinates use 100 units for the full height: H1 scales y by H/100, and H2
            // also applies the width factor Fz on x. Example: H = 5 and Fz = 0.8 give H1 = 0.05
            // and H2 = 0.04.
            double H1 = H * 0.01;
            double H2 = H1 * Fz;
            while (chen.MoveNext())
            {
                VGL.glPushMatrix();
                VGL.glScaled(H2, H1, 1);
                // DrawChar receives the running glyph-unit offset l1 and returns how far right the
                // glyph reached, which becomes the start of the next glyph. The centring shift
                // above comes from GetWidth's fixed advances instead.
                l1 += DrawChar(chen.Current, l1);
                VGL.glPopMatrix();
            }
            VGL.glPopMatrix();
            // HD is the same drawn width that the method returns, in drawing units.
            double HD = l1 * H2;
            if (ZAN.WriteData && txt.Trim() != "")
            {
                // The recorded point starts at the segment midpoint, then moves half the drawn
                // width along V1 and panyi along V1 turned by 90 degrees. ISN picks the signs so
                // the turn matches the flip applied to the drawing.
                double Lxi2 = HD / 2;
                VECTOR2D V1 = tL.Vector.Normal;
                VECTOR2D V2 = V1 * (ISN ? Lxi2 : -Lxi2);
                V2 += (ISN ? new VECTOR2D(V1.Y, -V1.X) : new VECTOR2D(-V1.Y, V1.X)) * panyi;
                Point2D ptm = tL.MidPoint + V2;
                // Record layout: byte 0 holds 12. Doubles for H, the angle after ToHu, Fz and the
                // point's X and Y follow at offsets 1, 9, 17, 25 and 33. The text follows as
                // UTF-16 from offset 41. Example: "AB" gives 4 text bytes and a 45-byte record.
                Byte[] buf2 = System.Text.Encoding.Unicode.GetBytes(txt);
                Byte[] buf = new Byte[buf2.Length + 41];
                buf[0] = 12;
                Array.Copy(BitConverter.GetBytes(H), 0, buf, 1, 8);
                Array.Copy(BitConverter.GetBytes(angi.ToHu()), 0, buf, 9, 8);
                Array.Copy(BitConverter.GetBytes(Fz), 0, buf, 17, 8);
                Array.Copy(BitConverter.GetBytes(ptm.X), 0, buf, 25, 8);
                Array.Copy(BitConverter.GetBytes(ptm.Y), 0, buf, 33, 8);
                Array.Copy(buf2, 0, buf, 41, buf2.Length);
                ZAN.DataS.Add(buf);
            }
            return l1 * H2;
        }
        /// <summary>
        /// Computes a box for the first DrawText overload's placement without drawing. It applies
        /// the same flip to the segment angle, here in radians with ToHu thresholds. It then builds
        /// a rectangle extending half of GetWidth either side of Lxi and from panyi to panyi + H,
        /// rotates it about the origin and moves it to spt.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static Box2D DrawTextBox(string txt, Point2D spt, Point2D ept, double H, double panyi = 0, double Fz = 1)
        {
            // Blank text is measured as a fixed placeholder string.
            if (txt.Trim() == "")
            {
                txt = "YYTItem_402";
            }
            Line2D tL = new Line2D(spt, ept);
            double angi = tL.Angle;
            double Lxi = tL.Length / 2;
            if (angi > 275d.ToHu())
            {
                angi -= Math.PI * 2;
            }
            else if (angi > 95d.ToHu())
            {
                angi -= Math.PI;
                Lxi = -Lxi;
                panyi = -panyi - H;
            }
            // Lx is half the GetWidth width. Example: a GetWidth of 13.7, segment length 20, panyi
            // 0, H 10 and angle 0 give x from 3.15 to 16.85 and y from 0 to 10, before the move to
            // spt.
            double Lx = GetWidth(txt, H, Fz) / 2;
            Box2D box = new Box2D(-Lx + Lxi, panyi, Lx + Lxi, H + panyi);
            Point2D[] pts = null;
            box = box.Rotation(Point2D.Empty, angi, ref pts);
            box += spt;
            return box;
        }


        /// <summary>
        /// Draws txt at pt in a plane set by v. The text is rotated by the angle between v and the
        /// Z axis about the axis v &amp; v0, then by A about the same axis. Alignment 1 centres the
        /// string on pt, 2 ends it at pt, and any other value starts it there. Returns the drawn
        /// width as the other overloads do.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static double DrawText(string txt, Point3D pt, double H, VECTOR3D v, double A = 0, double Fz = 1, int Alignment = 0)
        {
            if (txt.Trim() == "")
            {
                // Blank text is replaced by a fixed placeholder string.
                txt = "文本";
            }
            VECTOR3D v0 = new VECTOR3D(0, 0, 1);
            VECTOR3D v1 = v & v0;
            // jd is converted with ToDu because glRotated takes degrees. A goes to glRotated
            // unconverted, so it is taken in degrees.
            double jd = v.Angle(v0).ToDu();
            VGL.glPushMatrix();
            VGL.glTranslated(pt.X, pt.Y, pt.Z);
            VGL.glRotated(-jd, v1.X, v1.Y, v1.Z);
            VGL.glRotated(A, v1.X, v1.Y, v1.Z);
            // The alignment shifts use GetWidth's fixed advances, not the widths DrawChar returns.
            if (Alignment == 1 || Alignment == 2)
            {
                double Lx = GetWidth(txt, H, Fz);
                if (Alignment == 1)
                {
                    VGL.glTranslated(-Lx / 2.0, 0, 0);
                }
                else
                {
                    VGL.glTranslated(-Lx, 0, 0);
                }
            }
            CharEnumerator chen = txt.GetEnumerator();
            double l1 = 0;
            double H1 = H * 0.01;
            double H2 = H1 * Fz;
            while (chen.MoveNext())
            {
                VGL.glPushMatrix();
                VGL.glScaled(H2, H1, 1);
                l1 += DrawChar(chen.Current, l1);
                VGL.glPopMatrix();
            }
            VGL.glPopMatrix();
            // The record has the layout described for the first DrawText overload. Its point is
            // the X1, Y1 corner of the box that DrawTextBox returns for pt, A and Alignment, which
            // takes no account of v.
            if (ZAN.WriteData && txt.Trim() != "")
            {
                Byte[] buf2 = System.Text.Encoding.Unicode.GetBytes(txt);
                Box2D box = DrawTextBox(txt, pt, H, A, Fz, Alignment);
                Byte[] buf = new Byte[buf2.Length + 41];
                buf[0] = 12;
                Array.Copy(BitConverter.GetBytes(H), 0, buf, 1, 8);
                Array.Copy(BitConverter.GetBytes(A.ToHu()), 0, buf, 9, 8);
                Array.Copy(BitConverter.GetBytes(Fz), 0, buf, 17, 8);
                Array.Copy(BitConverter.GetBytes(box.X1), 0, buf, 25, 8);
                Array.Copy(BitConverter.GetBytes(box.Y1), 0, buf, 33, 8);
                Array.Copy(buf2, 0, buf, 41, buf2.Length);
                ZAN.DataS.Add(buf);
            }
            return l1 * H2;
        }
        /// <summary>
        /// Draws txt in the XY plane at pt, rotated A degrees about Z. Alignment, scaling, return
        /// value and record follow the same rules as the overload that takes v.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static double DrawText(string txt, Point3D pt, double H, double A = 0, double Fz = 1, int Alignment = 0)
        {
            if (txt.Trim() == "")
            {
                txt = "YYTItem_701";
            }
            VGL.glPushMatrix();
            VGL.glTranslated(pt.X, pt.Y, pt.Z);
            VGL.glRotated(A, 0, 0, 1);
            if (Alignment == 1 || Alignment == 2)
            {
                double Lx = GetWidth(txt, H, Fz);
                if (Alignment == 1)
                {
                    VGL.glTranslated(-Lx / 2.0, 0, 0);
                }
                else
                {
                    VGL.glTranslated(-Lx, 0, 0);
                }
            }
            CharEnumerator chen = txt.GetEnumerator();
            double L1 = 0;
            double H1 = H * 0.01;
            double H2 = H1 * Fz;
            while (chen.MoveNext())
            {
                VGL.glPushMatrix();
                VGL.glScaled(H2, H1, 1);
                L1 += DrawChar(chen.Current, L1);
                VGL.glPopMatrix();
            }
            VGL.glPopMatrix();
            // The recorded corner comes from DrawTextBox called with the same text, point, height,
            // angle, width factor and alignment.
            if (ZAN.WriteData && txt.Trim() != "")
            {
                Byte[] buf2 = System.Text.Encoding.Unicode.GetBytes(txt);
                Box2D box = DrawTextBox(txt, pt, H, A, Fz, Alignment);
                Byte[] buf = new Byte[buf2.Length + 41];
                buf[0] = 12;
                Array.Copy(BitConverter.GetBytes(H), 0, buf, 1, 8);
                Array.Copy(BitConverter.GetBytes(A.ToHu()), 0, buf, 9, 8);
                Array.Copy(BitConverter.GetBytes(Fz), 0, buf, 17, 8);
                Array.Copy(BitConverter.GetBytes(box.X1), 0, buf, 25, 8);
                Array.Copy(BitConverter.GetBytes(box.Y1), 0, buf, 33, 8);
                Array.Copy(buf2, 0, buf, 41, buf2.Length);
                ZAN.DataS.Add(buf);
            }
            return L1 * H2;
        }
        /// <summary>
        /// Builds the text's local rectangle from GetWidth and H, placed according to Alignment. It
        /// rotates the rectangle about the origin by A, converted with ToHu, then moves it by pt
        /// converted to Point2D. Example: width 8 and H 2 give (-4,0)-(4,2) when centred,
        /// (-8,0)-(0,2) for Alignment 2, and (0,0)-(8,2) otherwise.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static Box2D DrawTextBox(string txt, Point3D pt, double H, double A = 0, double Fz = 1, int Alignment = 0)
        {
            if (txt.Trim() == "")
            {
                txt = "YYTItem_802";
            }
            Box2D box = new Box2D();
            double Lx = GetWidth(txt, H, Fz) * 1;
            if (Alignment == 1)
            {
                Lx = Lx / 2.0;
                box = new Box2D(-Lx, 0, Lx, H);
            }
            else if (Alignment == 2)
            {
                box = new Box2D(-Lx, 0, 0, H);
            }
            else
            {
                box = new Box2D(0, 0, Lx, H);
            }
            Point2D[] pts = null;
            box = box.Rotation(Point2D.Empty, A.ToHu(), ref pts);
            box += (Point2D)pt;
            return box;
        }
        /// <summary>
        /// Draws one fallback polyline from x,y pairs as a single line strip, shifted right by Lx
        /// glyph units. The current VGL matrix supplies the text scale.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private static void DrawChar2(double[] num, double Lx)
        {
            VGL.glBegin(VGL.GL_LINE_STRIP);
            for (int i = 0; i < num.Length; i += 2)
            {
                VGL.glVertex2d(num[i] + Lx, num[i + 1]);
            }
            VGL.glEnd();
        }
        /// <summary>
        /// Reads one character's shape bytes as pen commands and emits VGL vertices shifted by Lx.
        /// Returns the largest x the pen reached in glyph units, which the callers use as the
        /// advance. CharS1 movements are multiplied by Hz = 4. A character found in neither table
        /// is drawn only if it is the full-width comma or full stop, each with a fixed advance of
        /// 60.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private static double DrawChar(char txt, double Lx)
        {
            // The null character draws nothing and advances 0.
            if (txt == 0)
            {
                return 0;
            }
            Byte[] buf = null;
            double Hz = 1;
            if (CharS1.ContainsKey(txt))
            {
                buf = CharS1[txt];
                Hz = 4;
            }
            else if (CharS2.ContainsKey(txt))
            {
                buf = CharS2[txt];
            }
            else
            {
                switch (txt)
                {
                    case '，':
                        DrawChar2(NUM_1, Lx);
                        return 60;
                    case '。':
                        DrawChar2(NUM_2, Lx);
                        return 60;
                    default:
                        return 0;
                }
            }
            // An empty shape draws nothing and gives an advance of 0.
            if (buf.Length == 0)
            {
                return 0;
            }
            // Cursor state: cx, cy is the pen position and mx the widest x so far. Because mx
            // starts at 0, leftward moves never give a negative advance. m_draw says whether the
            // pen is down, and IsSpePen whether the next movement is skipped.
            bool IsSpePen = false;
            bool m_draw = false;
            double cx = 0, cy = 0, mx = 0;
            int n = 0;
            // Emits a vertex only while the pen is down, so movements with the pen up just move
            // the cursor. The offset Lx places the glyph after the previous ones.
            Action<double, double> ca = (x, y) =>
            {
                if (!m_draw)
                {
                    return;
                }
                x += Lx;
                VGL.glVertex2d(x, y);
            };
            // The final byte is never read as a command. Each case advances n past the bytes it
            // consumes.
            while (n < buf.Length - 1)
            {
                Byte B1 = buf[n];
                switch (B1)
                {
                    // Code 1 puts the pen down and opens a line strip at the current position.
                    case 1:
                        IsSpePen = false;
                        m_draw = true;
                        VGL.glBegin(VGL.GL_LINE_STRIP);
                        ca(cx, cy);
                        n++;
                        break;
                    // Code 2 lifts the pen and closes the open strip. Every glBegin is matched by
                    // a glEnd, either here or after the loop.
                    case 2:
                        IsSpePen = false;
                        if (m_draw)
                        {
                            VGL.glEnd();
                        }
                        m_draw = false;
                        n++;
                        break;
                    // Code 7 and the byte after it are stepped over without drawing.
                    case 7:
                        IsSpePen = false;
                        n += 2;
                        break;
                    // Code 8 reads one signed x,y displacement. Bytes above 127 become negative,
                    // so 0xF6 (246) gives -10 and 0x05 gives 5.
                    case 8:
                        n++;
                        int x1 = buf[n++];
                        int y1 = buf[n++];
                        if (x1 > 127)
                        {
                            x1 -= 256;
                        }
                        if (y1 > 127)
                        {
                            y1 -= 256;
                        }
                        // If the previous command was 14, this movement is skipped and only clears
                        // the flag.
                        if (!IsSpePen)
                        {
                            cx += Hz * x1;
                            cy += Hz * y1;
                            mx = EvmeFen.Max(cx, mx);
                            ca(cx, cy);
                        }
                        else
                        {
                            IsSpePen = false;
                        }
                        break;
                    // Code 9 reads signed x,y pairs until a pair of two zero bytes, which ends the
                    // run and is consumed. When IsSpePen is set, only the first pair is skipped.
                    case 9:
                        n++;
                        int x2 = buf[n++];
                        int y2 = buf[n++];
                        while (x2 != 0 || y2 != 0)
                        {
                            if (x2 > 127)
                            {
                                x2 -= 256;
                            }
                            if (y2 > 127)
                            {
                                y2 -= 256;
                            }
                            if (!IsSpePen)
                            {
                                cx += Hz * x2;
                                cy += Hz * y2;
                                mx = EvmeFen.Max(cx, mx);
                                ca(cx, cy);
                            }
                            else
                            {
                                IsSpePen = false;
                            }
                            x2 = buf[n++];
                            y2 = buf[n++];
                        }
                        break;
                    // Code 14 marks the next movement to be skipped.
                    case 14:
                        IsSpePen = true;
                        n++;
                        break;
                    // Bytes above 15 pack a vector: FangPt turns the high nibble into a length and
                    // the low nibble into one of 16 directions. Other bytes from 0 to 15 are
                    // stepped over.
                    default:
                        if (B1 > 15)
                        {
                            if (!IsSpePen)
                            {
                                var P = FangPt(B1);
                                cx += P[0] * Hz;
                                cy += P[1] * Hz;
                                mx = EvmeFen.Max(cx, mx);
                                ca(cx, cy);
                            }
                            else
                            {
                                IsSpePen = false;
                            }
                        }
                        n++;
                        break;
                }
            }
            // Closes a strip left open when the bytes end with the pen still down.
            if (m_draw)
            {
                VGL.glEnd();
            }
            return mx;
        }



        /// <summary>
        /// Measures one character the way DrawChar does, but follows only x movements and emits no
        /// geometry. It uses the same table order, the same scale Hz and the same 60-unit fallback
        /// for the full-width comma and full stop, and returns the largest x reached.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private static double GetWidthChar(char txt)
        {
            if (txt == 0)
            {
                return 0;
            }
            Byte[] buf = null;
            double Hz = 1;
            if (CharS1.ContainsKey(txt))
            {
                buf = CharS1[txt];
                Hz = 4;
            }
            else if (CharS2.ContainsKey(txt))
            {
                buf = CharS2[txt];
            }
            else
            {
                switch (txt)
                {
                    case '，':
                        return 60;
                    case '。':
                        return 60;
                    default:
                        return 0;
                }
            }
            if (buf.Length == 0)
            {
                return 0;
            }
            bool IsSpePen = false;
            double cx = 0, mx = 0;
            int n = 0;
            while (n < buf.Length - 1)
            {
                Byte B1 = buf[n];
                switch (B1)
                {
                    case 1:
                        IsSpePen = false;
                        n++;
                        break;
                    case 2:
                        IsSpePen = false;
                        n++;
                        break;
                    case 7:
                        IsSpePen = false;
                        n += 2;
                        break;
                    // Code 8 uses only its x byte. The y byte is stepped over.
                    case 8:
                        n++;
                        int x1 = buf[n++];
                        n++;
                        if (x1 > 127)
                        {
                            x1 -= 256;
                        }
                        if (!IsSpePen)
                        {
                            cx += Hz * x1;
                            mx = EvmeFen.Max(cx, mx);
                        }
                        else
                        {
                            IsSpePen = false;
                        }
                        break;
                    case 9:
                        n++;
                        int x2 = buf[n++];
                        n++;
                        while (x2 != 0 || buf[n] != 0)
                        {
                            if (x2 > 127)
                            {
                                x2 -= 256;
                            }
                            if (!IsSpePen)
                            {
                                cx += Hz * x2;
                                mx = EvmeFen.Max(cx, mx);
                            }
                            else
                            {
                                IsSpePen = false;
                            }
                            x2 = buf[n++];
                        }
                        break;
                    case 14:
                        IsSpePen = true;
                        n++;
                        break;
                    default:
                        if (B1 > 15)
                        {
                            if (!IsSpePen)
                            {
                                var P = FangPt(B1);
                                cx += P[0] * Hz;
                                mx = EvmeFen.Max(cx, mx);
                            }
                            else
                            {
                                IsSpePen = false;
                            }
                        }
                        n++;
                        break;
                }
            }
            return mx;
        }
        /// <summary>
        /// Estimates a string's width from fixed advances rather than glyph shapes. Each CharS1
        /// character adds 77 units, each CharS2 character or full-width comma or full stop adds 60,
        /// and anything else adds 0. The total is scaled by Fz and H / 100. Example: two CharS1
        /// characters and one CharS2 character at H = 10, Fz = 1 give (77 + 77 + 60) * 0.1 = 21.4.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static double GetWidth(string txt, double H, double Fz = 1)
        {
            // Blank text is measured as a fixed placeholder string.
            if (txt.Trim() == "")
            {
                txt = "YYTItem_502";
            }
            CharEnumerator Chr = txt.GetEnumerator();
            double Litm = 0.0;
            while (Chr.MoveNext())
            {
                char c = Chr.Current;
                if (CharS1.ContainsKey(c))
                {
                    Litm += 77;
                }
                else if (CharS2.ContainsKey(c))
                {
                    Litm += 60;
                }
                else
                {
                    switch (c)
                    {
                        case '，':
                            Litm += 60;
                            break;
                        case '。':
                            Litm += 60;
                            break;
                    }
                }
            }
            return Litm * Fz * H * 0.01;
        }
        /// <summary>
        /// Decodes a vector byte: the high nibble is the length L and the low nibble one of 16
        /// directions spaced 22.5 degrees counterclockwise from +x. Axis and diagonal directions
        /// use whole steps, so direction 2 gives (L, L). The odd directions use cos and sin of 22.5
        /// and 67.5 degrees. Example: 0x34 gives (0, 3), and 0x21 gives about (1.848, 0.765).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private static double[] FangPt(Byte Cmd)
        {
            Byte T = (Byte)(Cmd & 0x0f);
            // The mask and shift give the high nibble. Cmd is a byte, so L is never above 15.
            int L = ((int)Cmd & 0xff);
            L >>= 4;
            double X = 0;
            double Y = 0;
            switch (T)
            {
                case 0x00: X = L; break;
                case 0x01: X = L * 0.923879532511287; Y = L * 0.38268343236509; break;
                case 0x02: X = L; Y = L; break;
                case 0x03: X = L * 0.38268343236509; Y = L * 0.923879532511287; break;
                case 0x04: Y = L; break;
                case 0x05: X = -L * 0.38268343236509; Y = L * 0.923879532511287; break;
                case 0x06: X = -L; Y = L; break;
                case 0x07: X = -L * 0.923879532511287; Y = L * 0.38268343236509; break;
                case 0x08: X = -L; break;
                case 0x09: X = -L * 0.923879532511287; Y = -L * 0.38268343236509; break;
                case 0x0a: X = -L; Y = -L; break;
                case 0x0b: X = -L * 0.38268343236509; Y = -L * 0.923879532511287; break;
                case 0x0c: Y = -L; break;
                case 0x0d: X = L * 0.38268343236509; Y = -L * 0.923879532511287; break;
                case 0x0e: X = L; Y = -L; break;
                case 0x0f: X = L * 0.923879532511287; Y = -L * 0.38268343236509; break;
            }
            return new double[] { X, Y };
        }
        /// <summary>
        /// Rotates the corners (W, 0), (W, H) and (0, H) of a W by H rectangle with
        /// RLibrary.RotationV, using the sin and cos of A. Returns the smallest box holding those
        /// corners and the origin corner.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static Box2D GetBox(Point2D pt, double W, double H, double A)
        {
            double sin = Math.Sin(A);
            double cos = Math.Cos(A);
            Point2D[] PS = { RLibrary.RotationV(new Point2D(W, 0), sin, cos),
                               RLibrary.RotationV(new Point2D(W, H), sin, cos),
                               RLibrary.RotationV(new Point2D(0, H), sin, cos) };
            double[] X = new double[] { 0, PS[0].X, PS[1].X, PS[2].X };
            double[] Y = new double[] { 0, PS[0].Y, PS[1].Y, PS[2].Y };
            return new Box2D(X.Min(), Y.Min(), X.Max(), Y.Max());
        }
        /// <summary>
        /// Turns a code into a character through the ANSI code page of the current thread's
        /// culture. Codes 0 to 255 are decoded as one byte, any other value as a high byte followed
        /// by a low byte, and the first decoded character is returned. Negative Int16 codes from
        /// OpenBigFile still yield the right bytes: (short)0xB0A1 is -20319, and -20319 &amp;
        /// 0xFF00 shifted right by 8 gives 0xB0, with 0xA1 as the low byte.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static char Chr(int CharCode)
        {
            char _Chr;
            try
            {
                Encoding _Encoding = Encoding.GetEncoding(Thread.CurrentThread.CurrentCulture.TextInfo.ANSICodePage);
                char[] c2 = new char[2];
                Byte[] b4 = new Byte[2];
                System.Text.Decoder _Decoder = _Encoding.GetDecoder();
                if (CharCode >= 0 && CharCode <= 255)
                {
                    b4[0] = (byte)(CharCode & 0xFF);
                    _Decoder.GetChars(b4, 0, 1, c2, 0);
                }
                else
                {
                    b4[0] = (byte)((CharCode & 0xFF00) >> 8);
                    b4[1] = (byte)(CharCode & 0xFF);
                    _Decoder.GetChars(b4, 0, 2, c2, 0);
                }
                _Chr = c2[0];
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return _Chr;
        }
        //                                  文字画图面                       颜色    图形  插入点     字高度  宽度系数    旋转角度                    //
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static double GDIDrawText(Graphics g, Color C, string txt, PointF pt, double H, double Fz = 1, double A = 0)
        {
            // Draws txt with System.Drawing starting at pt, calling GDIDrawChar for each
            // character. iX and iY are the shared pen origin, and each call moves them on. A is in
            // radians for Math.Sin and Math.Cos. Returns the summed advances. Blank text is
            // replaced by '.'.
            if (txt.Trim() == "")
            {
                txt = ".";
            }
            double iX = pt.X, iY = pt.Y;
            // CharS1 shapes are scaled by H / 26 and CharS2 shapes by H / 90. For H = 90, a CharS2
            // unit is one pixel and a CharS1 unit is about 3.46.
            double Hz1 = H / 26d;
            double Hz2 = H / 90d;
            double sin = Math.Sin(A);
            double cos = Math.Cos(A);
            double Lx = 0;
            foreach (char ch in txt)
            {
                Lx += GDIDrawChar(g, C, ch, ref iX, ref iY, Hz1, Hz2, Fz, sin, cos);
            }
            return Lx;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private static double GDIDrawChar(Graphics g, Color C, char txt, ref double iX, ref double iY, double Hz1, double Hz2, double Fz, double sin, double cos)
        {
            // Draws one character as pen strokes on g, moves the pen origin iX, iY by its advance
            // and returns that advance. Unlike DrawChar it has no fallback, so a character outside
            // both tables draws nothing and leaves the origin where it is.
            if (txt == 0)
            {
                return 0;
            }
            Byte[] buf = null;
            double Hz = 0;
            // IsBig marks a CharS2 glyph, which gets a fixed advance after the loop.
            bool IsBig = false;
            if (CharS1.ContainsKey(txt))
            {
                buf = CharS1[txt];
                Hz = Hz1;
            }
            else if (CharS2.ContainsKey(txt))
            {
                buf = CharS2[txt];
                Hz = Hz2;
                IsBig = true;
            }
            else
            {
                return 0;
            }
            if (buf.Length == 0)
            {
                return 0;
            }
            List<double> PS = new List<double>();
            List<PointF> PtS = new List<PointF>();
            bool IsSpePen = false;
            bool m_draw = false;
            // mX and mY hold the glyph's origin while points are computed, and are reused for the
            // final displacement after the loop.
            double cx = 0, cy = 0, mX = iX, mY = iY;
            int n = 0;
            // Scales a glyph point, applying Fz only on x, rotates it by A and adds the origin. y
            // is subtracted so that glyph y, which grows upward, maps to screen y, which grows
            // downward. Example: with A = 0, Hz = 1 and Fz = 1, glyph point (10, 20) at origin
            // (100, 100) lands at (110, 80).
            Action<double, double> ca = (x, y) =>
            {
                if (!m_draw)
                {
                    return;
                }
                x *= Hz * Fz;
                y *= Hz;
                double CX = x * cos + y * sin + mX;
                double CY = x * sin - y * cos + mY;
                PS.Add(CX);
                PS.Add(CY);
                PtS.Add(new PointF((float)CX, (float)CY));
            };
            // Strokes the points collected since the last pen-down with a new pen in colour C. A
            // single point is not drawn.
            Action cc = () =>
            {
                if (PtS.Count > 1)
                {
                    g.DrawLines(new Pen(C), PtS.ToArray());
                }
            };
            while (n < buf.Length - 1)
            {
                Byte B1 = buf[n];
                switch (B1)
                {
                    // Pen-down starts a fresh point list for the next stroke.
                    case 1:
                        IsSpePen = false;
                        m_draw = true;
                        PtS = new List<PointF>();
                        ca(cx, cy);
                        n++;
                        break;
                    // Pen-up draws the stroke collected since the last pen-down.
                    case 2:
                        IsSpePen = false;
                        if (m_draw)
                        {
                            cc();
                        }
                        m_draw = false;
                        PS.Clear();
                        n++;
                        break;
                    case 7:
                        IsSpePen = false;
                        n += 2;
                        break;
                    case 8:
                        n++;
                        int x1 = buf[n++];
                        int y1 = buf[n++];
                        if (x1 > 127)
                        {
                            x1 -= 256;
                        }
                        if (y1 > 127)
                        {
                            y1 -= 256;
                        }
                        if (!IsSpePen)
                        {
                            // Movements accumulate in unscaled glyph units; ca applies Hz, Fz and
                            // the rotation.
                            cx += x1;
                            cy += y1;
                            ca(cx, cy);
                        }
                        else
                        {
                            IsSpePen = false;
                        }
                        break;
                    case 9:
                        n++;
                        int x2 = buf[n++];
                        int y2 = buf[n++];
                        while (x2 != 0 || y2 != 0)
                        {
                            if (x2 > 127)
                            {
                                x2 -= 256;
                            }
                            if (y2 > 127)
                            {
                                y2 -= 256;
                            }
                            if (!IsSpePen)
                            {
                                cx += x2;
                                cy += y2;
                                ca(cx, cy);
                            }
                            else
                            {
                                IsSpePen = false;
                            }
                            x2 = buf[n++];
                            y2 = buf[n++];
                        }
                        break;
                    case 14:
                        IsSpePen = true;
                        n++;
                        break;
                    default:
                        if (B1 > 15)
                        {
                            if (!IsSpePen)
                            {
                                var P = FangPt(B1);
                                cx += P[0];
                                cy += P[1];
                                ca(cx, cy);
                            }
                            else
                            {
                                IsSpePen = false;
                            }
                        }
                        n++;
                        break;
                }
            }
            if (m_draw)
            {
                cc();
            }
            // A CharS2 glyph advances a fixed 66 glyph units along the rotated baseline. Example:
            // H = 90 and Fz = 1 give Hz = 1 and an advance of 66 pixels.
            if (IsBig)
            {
                cx = 66d * Hz * Fz;
                iX += cx * cos;
                iY += cx * sin;
                return cx;
            }
            else
            {
                // A CharS1 glyph moves the origin by its final pen position, scaled and rotated by
                // A. Example: with A = 0, H = 26, Fz = 1 and a pen ending at (20, 0), the origin
                // moves 20 to the right and 20 is returned.
                cx *= Hz * Fz;
                cy *= Hz;
                mX = cx * cos - cy * sin;
                mY = cx * sin + cy * cos;
                iX += mX;
                iY += mY;
                return cx;
            }
        }

    }
}
