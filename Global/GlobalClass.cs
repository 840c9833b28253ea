namespace QUALETRO
{
    /// <summary>
    /// 全局变量
    /// </summary>
    public static class GlobalClass
    {
        /// <summary>
        /// 界面语言："zh" 或 "en"
        /// </summary>
        public static string Language = "en";
    }
}
