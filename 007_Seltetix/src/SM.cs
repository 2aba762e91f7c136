namespace SM
{
    /// <summary>
    /// Regex pieces shared by the readers.
    /// </summary>
    public static class RP
    {
        /// <summary>
        /// A signed number with optional decimals, such as -12.5.
        /// </summary>
        public const string realNumber = @"[+-]?\d+(?:\.\d+)?";
    }
}
namespace SD { }
namespace Seltetix.DBA { }
