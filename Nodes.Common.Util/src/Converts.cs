using System;

namespace Nodes.Common.Util
{
    /// <summary>
    /// 类型转换
    /// </summary>
    public static class Converts
    {
        /// <summary>
        /// null 和 DBNull 转为空串
        /// </summary>
        public static string ToString(object value)
        {
            if (value == null || value == DBNull.Value)
                return string.Empty;
            return value.ToString();
        }
    }
}
