/*
 * Holds fixed decimal constants for the PIC library: a private 0.1 millimetre unit and a public
 * ratio of 100.
 */
namespace PRIVARA.OrderController.PrinterInterface.Utilities.PIC
{
    /// <summary>
    /// PICライブラリで定義されている定数
    /// </summary>
    internal class PicDef
    {
        /// <summary>
        /// ミリメートルだけ指定するときに使用する固定値
        /// </summary>
        static readonly decimal MM_UNIT = 0.1M;
        public static readonly decimal RATIO = 100;
    }
}
