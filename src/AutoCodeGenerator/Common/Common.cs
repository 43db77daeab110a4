/*
 * Converts loosely typed values to string, int or bool, returning an empty string, 0 or false for
 * null or unreadable input instead of throwing.
 */
#region Using Directives
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
#endregion Using Directives
namespace AutoCodeGenerator
{
    public static class Common
    {
        public static string ConvertToString(object param)
        {
            return param != null ? param.ToString() : string.Empty;
        }

        /// <summary>
        /// Convert to int value
        /// </summary>
        /// <param name="param">object param</param>
        /// <returns>int value</returns>
        public static int ConvertToInt(object param)
        {
            if (param == null)
                return 0;
            int intparam;
            // On a failed parse TryParse sets intparam to 0, so "abc" or "3.5" both return 0.
            int.TryParse(param.ToString(), out intparam);
            return intparam;
        } 

        public static bool ConvertToBool(object param)
        {
            if (param == null)
                return false;
            // Lowercasing lets "Yes" and "NO" match the literal checks below.
            string strParam = param.ToString().ToLower();
            bool status;
            if (strParam == "yes")
            {
                return true;
            }
            else if (strParam == "no")
            {
                return false;
            }
            // Any other text that is not "true" or "false", such as "1", gives false.
            return bool.TryParse(strParam, out status) && status;
        }
    }
}
