/*
 * Converts a version 1.0 data folder to the current layout. It renames the old database file and
 * copies it into a timestamped backup, then reads the old single-row settings into CacheManager.
 * It then replaces the sSetting table with a name/type/value table and inserts one row per
 * setting. The order matters: the backup is taken before the table is dropped, and the new rows
 * are built from the values read first. Any exception ends the run with false and leaves the
 * finished steps in place.
 */
using System;
using System.Data;
using System.IO;
using GALLALIA.Common;

namespace GALLALIA.Logic
{
    /// <summary>
    /// 升级助手
    /// </summary>
    public class UpgradeHelper
    {
        /// <summary>
        /// 从 V1.0 升级
        /// </summary>
        public static bool UpgradeFromVersion1_0()
        {
            try
            {
                // The folder is resolved against the current working directory, so all paths
                // depend on where the process was started.
                string location = Path.GetFullPath("Data");
                string backup = location + @"\Backup";
                if (!Directory.Exists(backup)) Directory.CreateDirectory(backup);
                // File.Move throws if warehouse.mdb already exists. The backup name has minute
                // precision, so a second run within the same minute fails in File.Copy because the
                // target exists. Either case returns false.
                if (File.Exists(location + @"\ck.mdb")) File.Move(location + @"\ck.mdb", location + @"\warehouse.mdb");

                //备份数据
                File.Copy("Data\\warehouse.mdb", backup + "\\warehouse_" + DateTime.Now.ToString("yyyyMMddHHmm") + ".mdb");

                //从 sSetting 中获取设置
                SqlHelper.Open();
                DataRow dr = SqlHelper.GetRow("SELECT TOP 1 * FROM sSetting");
                CacheManager.Company = DataConvert.ToString(dr["Company"]);
                CacheManager.ShowRows = DataConvert.ToInt32(dr["ShowRows"]);
                CacheManager.PrintRows = DataConvert.ToInt32(dr["PrintRows"]);
                // The old AllowNegativeKC column feeds the renamed AllowNegativePosition setting.
                // OpenExcelAfterExport and LastLogin have no old column and get fixed defaults.
                CacheManager.AllowNegativePosition = DataConvert.ToBoolean(dr["AllowNegativeKC"]);
                CacheManager.OpenExcelAfterExport = true;
                CacheManager.LastLogin = "admin";

                //重建 sSetting
                SqlHelper.ExecuteNonQuery("DROP TABLE sSetting;");
                // SettingName is the primary key, so each setting name can appear only once. A
                // failure after the DROP leaves the table missing, with the backup copy holding
                // the only old data.
                SqlHelper.ExecuteNonQuery(@"CREATE TABLE sSetting (
                    ID AUTOINCREMENT,
                    SettingName varchar(200) NOT NULL primary key,
                    SettingType varchar(100),
                    SettingValue varchar(255)
                    );");

                //保存设置
                SqlHelper.ExecuteNonQuery("INSERT INTO sSetting(SettingName, SettingType, SettingValue) VALUES('Company', 'System.String', '" + EscapeSql(CacheManager.Company) + "');");
                // Numbers and booleans are concatenated directly, giving text such as '25' or
                // 'True'. Only the string values go through EscapeSql.
                SqlHelper.ExecuteNonQuery("INSERT INTO sSetting(SettingName, SettingType, SettingValue) VALUES('ShowRows', 'System.Int', '" + CacheManager.ShowRows + "');");
                SqlHelper.ExecuteNonQuery("INSERT INTO sSetting(SettingName, SettingType, SettingValue) VALUES('PrintRows', 'System.Int', '" + CacheManager.PrintRows + "');");
                SqlHelper.ExecuteNonQuery("INSERT INTO sSetting(SettingName, SettingType, SettingValue) VALUES('AllowNegativePosition', 'System.Boolean', '" + CacheManager.AllowNegativePosition + "');");
                SqlHelper.ExecuteNonQuery("INSERT INTO sSetting(SettingName, SettingType, SettingValue) VALUES('OpenExcelAfterExport', 'System.Boolean', '" + CacheManager.OpenExcelAfterExport + "');");
                SqlHelper.ExecuteNonQuery("INSERT INTO sSetting(SettingName, SettingType, SettingValue) VALUES('LastLogin', 'System.String', '" + EscapeSql(CacheManager.LastLogin) + "');");
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Doubles each single quote, so it's becomes it''s inside the SQL literal. A null value is
        /// returned unchanged and concatenates as an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
    }
}
