/*
 * Enumerates five joint kinds, numbered 0 to 4 in listed order.
 */
namespace WallColumn
{
    public enum JointType
    {
        /// <summary>
        /// Value 0, so an unset JointType defaults to 搭接.
        /// </summary>
        搭接,
        对焊,
        套筒,
        单焊,
        双焊
    }
}
