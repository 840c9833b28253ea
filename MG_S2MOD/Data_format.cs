using System.ComponentModel;

namespace MG_S2MOD
{
    /// <summary>
    /// 数据格式
    /// </summary>
    public enum Data_format
    {
         /// <summary>
        /// AB CD EF GH
        /// </summary>
        [Description("AB CD EF GH")]
        格式1 = 1,
        /// <summary>
        /// GH EF CD AB
        /// </summary>
        [Description("GH EF CD AB")]
        格式2 = 2,
        /// <summary>
        /// BA DC FE HG
        /// </summary>
        [Description("BA DC FE HG")]
        格式3 = 3,
        /// <summary>
        /// HG FE DC BA
        /// </summary>
        [Description("HG FE DC BA")]
        格式4 = 4,
        /// <summary>
        /// CD AB GH EF
        /// </summary>
        [Description("CD AB GH EF")]
        格式5 = 5,
        /// <summary>
        /// DC BA HG FE
        /// </summary>
        [Description("DC BA HG FE")]
        格式6 = 6,
        /// <summary>
        /// EF GH AB CD
        /// </summary>
        [Description("EF GH AB CD")]
        格式7 = 7,
        /// <summary>
        /// FE HG BA DC
        /// </summary>
        [Description("FE HG BA DC")]
        格式8 = 8,
        /// <summary>
        /// AB CD
        /// </summary>
        [Description("AB CD")]
        格式9 = 9,
        /// <summary>
        /// CD AB
        /// </summary>
        [Description("CD AB")]
        格式10 = 10,
        /// <summary>
        /// BA DC
        /// </summary>
        [Description("BA DC")]
        格式11 = 11,
        /// <summary>
        /// DC BA
        /// </summary>
        [Description("DC BA")]
        格式12 = 12
    }
}
