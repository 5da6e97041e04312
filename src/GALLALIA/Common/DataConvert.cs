/*
 * Converts database values to string, int or bool, and treats null, DBNull and any value whose
 * text is empty as the default: "", 0 or false.
 */
using System;

namespace GALLALIA.Common
{
    /// <summary>
    /// 数据类型转换(null、DBNull与空字符串转为默认值)
    /// </summary>
    public class DataConvert
    {
        private static bool IsEmpty(object value)
        {
            // Because the text is checked too, ToInt32("") gives 0 instead of the FormatException
            // that Convert.ToInt32 would throw.
            return value == null || value == DBNull.Value || value.ToString() == "";
        }

        public static string ToString(object value)
        {
            return IsEmpty(value) ? "" : value.ToString();
        }

        public static int ToInt32(object value)
        {
            return IsEmpty(value) ? 0 : Convert.ToInt32(value);
        }

        /// <summary>
        /// 读取"True"/"False"，以及是/否字段的数值形式("1"/"0")
        /// </summary>
        public static bool ToBoolean(object value)
        {
            if (IsEmpty(value)) { return false; }
            bool flag;
            if (bool.TryParse(value.ToString(), out flag)) { return flag; }
            // Anything that is not "True" or "False" is read as a number, so 1 or "1" gives true
            // and "0" false; other text throws from Convert.ToDecimal.
            return Convert.ToDecimal(value) != 0;
        }
    }
}
