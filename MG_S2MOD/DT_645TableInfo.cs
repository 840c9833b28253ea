using System.Collections.Generic;

namespace MG_S2MOD
{
    /// <summary>
    /// 与645相关的表格
    /// </summary>
    public struct DT_645TableInfo
    {
        /// <summary>
        /// 表示版本号
        /// </summary>
        public Version_Type _versionType;

        /// <summary>
        /// 表格版本信息表
        /// </summary>
        public string[,] versionTable;

        /// <summary>
        /// 数值检查表
        /// </summary>
        public List<ValuesCheck> valuesList;
    }
}
