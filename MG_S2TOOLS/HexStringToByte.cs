using System;
using System.Linq;

namespace MG_S2TOOLS
{
    /// <summary>
    /// 字节数组与字符串之间的转换
    /// </summary>
    public static class HexStringToByte
    {
        /// <summary>
        /// 从 start 开始截取 length 个字节
        /// </summary>
        public static byte[] MyByteTakeSpecial(byte[] data, int start, int length)
        {
            // Skip and Take never throw on range: a start past the end gives an empty array, and a
            // length that runs past the end is cut short.
            return data.Skip(start).Take(length).ToArray();
        }

        /// <summary>
        /// MAC地址：00:00:00:00:00:00
        /// </summary>
        public static string MyMACToString(byte[] mac)
        {
            return string.Join(":", mac.Select(b => b.ToString("X2")));
        }

        /// <summary>
        /// IP地址：192.168.1.254
        /// </summary>
        public static string MyVerToString(byte[] ver)
        {
            return string.Join(".", ver.Select(b => b.ToString()));
        }

        /// <summary>
        /// 十六进制字符串转字节数组："AAAAAAAAAA01" → AA AA AA AA AA 01
        /// </summary>
        public static byte[] HexToByte(string hex)
        {
            // An odd-length string drops its last character, and a pair that is not hexadecimal
            // makes Convert.ToByte throw a FormatException.
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }

        /// <summary>
        /// 字节数组转十六进制字符串（大写，无分隔符）
        /// </summary>
        public static string ToHexString(byte[] bytes)
        {
            // BitConverter.ToString gives "AA-01"; removing the dashes gives "AA01".
            return BitConverter.ToString(bytes).Replace("-", "");
        }
    }
}
