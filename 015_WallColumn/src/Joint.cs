/*
 * Holds a rebar joint as a type plus a length, and converts it to and from a comma-separated
 * "type,length" string through ToString and the implicit conversion from string.
 */
using Cherry; using Bamboo;
using System;
using Seltetix;

namespace WallColumn
{
    /// <summary>
    /// 钢筋接头类型与长度
    /// </summary>
    public struct Joint
    {
        public JointType Type;
        private int length;

        /// <summary>
        /// For 套筒 and 对焊 the length is reset to 0 after it is set, so those two types carry no
        /// length even when one is passed.
        /// </summary>
        public Joint(JointType t, int l)
        {
            Type = t;
            length = l.goInt10();
            if (Type == JointType.套筒 || Type == JointType.对焊) Length = 0;
        }

        public Joint(JointType t)
        {
            Type = t;
            length = 0;
        }

        public int Length
        {
            get { return length; }
            set { length = value.goInt10(); }
        }

        public bool isC
        {
            get
            {
                // True for exactly the two types whose length the first constructor zeroes.
                return Type == JointType.对焊 || Type == JointType.套筒;
            }
        }

        public override string ToString()
        {
            return ((int)Type).ToString() + "," + Length.ToString();
        }

        /// <summary>
        /// Null or empty input gives the default struct: enum value 0 and length 0. Input that does
        /// not parse to exactly two numbers gives 搭接 with length 0. For example, "2,300" becomes
        /// type (JointType)2, with 300 passed through the constructor.
        /// </summary>
        public static implicit operator Joint(string s)
        {
            if (s == null || s == "") return new Joint();
            var arr = s.StrToArr<double>();
            if (arr.Length == 2)
                return new Joint((JointType)(int)arr[0], (int)arr[1]);
            return new Joint(JointType.搭接, 0);
        }

        public static string GetName(JointType j) {
            switch (j)
            {
                case JointType.套筒: return "Z";
                case JointType.对焊: return "D";
                case JointType.单焊: return "S";
                case JointType.双焊: return "SH";
                // Any type not listed above, including 搭接, gets "K".
                default: return "K";
            }
        }
    }
}
