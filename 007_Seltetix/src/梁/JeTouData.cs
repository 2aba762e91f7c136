/*
 * Packs X, a signed Length and JType into one int and unpacks them again.
 */
using System;
using System.Runtime.CompilerServices;
using Seltetix.梁;

namespace Seltetix.梁
{
    public struct JeTouData
    {
        public uint X;
        public uint JType;
        public int Length;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JeTouData(uint x, uint ty, int len)
        {
            X = x;
            this.JType = ty;
            this.Length = len;
        }
        /// <summary>
        /// Bits 0–15 hold X, 16–27 the length magnitude, 28 the sign and 29–31 JType. The unsigned
        /// shift keeps JType intact when bit 31 makes value negative.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public JeTouData(int value)
        {
            X = (uint)(value & 65535);
            JType = ((uint)value >> 29);
            uint leng = ((uint)value >> 16);
            leng &= 8191;
            uint neg = (leng >> 12);

            Length = (int)leng & 4095;
            if (neg == 1)
            {
                Length = -Length;
            }
        }
        /// <summary>
        /// Out-of-range fields are clamped rather than wrapped: X to 65535, |Length| to 4095 and
        /// JType to 7. X 100, Length -5 and JType 2 give 100 + (5&lt;&lt;16) + (1&lt;&lt;28) +
        /// (2&lt;&lt;29) = 1342505060.
        /// </summary>
        public int ToData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int neg = (Length < 0) ? 1 : 0;
                uint leng = (uint)Math.Abs(Length);
                if (leng > 4095) { leng = 4095; }

                uint x_ = X; if (x_ > 65535) { x_ = 65535; };

                uint jt_ = JType;
                if (jt_ > 7) { jt_ = 7; };
                uint bits= x_ + (leng << 16) + (uint)(neg << 28) + (uint)(jt_ << 29);
                return (int)bits;
            }
        }
    }
}
