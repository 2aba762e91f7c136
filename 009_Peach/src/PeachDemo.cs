/*
 * Declares two enums whose members take implicit values from zero in declaration order; only
 * DrawType is marked serializable.
 */
using System;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
namespace Peach
{
    [global::System.Serializable]
    public enum DrawType
    {
        Normal,
        Edit,
        Hit
    }
    public enum 接头类型
    {
        搭接,
        套筒,
        反丝,
        对焊,
        单面焊,
        双面焊
    }
}
