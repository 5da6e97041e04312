/*
 * Holds application-wide settings in static properties so every part of the program reads one
 * shared copy. GetSettings fills them from the key/value map returned by sSetting.All, and
 * SaveSettings writes them back one key at a time through sSetting.SaveSetting. Callers change the
 * properties between those two calls. Both methods swallow exceptions, so a failure shows only as
 * unchanged values or a false return.
 */
using System.Collections.Generic;

namespace GALLALIA.Logic
{
    /// <summary>
    /// 内存数据管理
    /// 预先从数据库中获取列表数据，从而加快数据访问速度
    /// </summary>
    public class CacheManager
    {
        #region 成员属性
        /// <summary>
        /// Neither method in this class reads or writes UID, so its value lives only in memory.
        /// </summary>
        public static int UID { get; set; }
        public static string Company { get; set; }
        public static int ShowRows { get; set; }
        public static int PrintRows { get; set; }
        public static bool AllowNegativePosition { get; set; }
        public static bool OpenExcelAfterExport { get; set; }
        public static string LastLogin { get; set; }
        #endregion

        /// <summary>
        /// 获取系统设置
        /// </summary>
        public static void GetSettings()
        {
            try
            {
                GALLALIA.Model.sSetting set = new GALLALIA.Model.sSetting();
                Dictionary<string, string> map = set.All();
                // A null map leaves every property at its previous value.
                if (map != null)
                {
                    // Each lookup uses the Dictionary indexer, so a missing key throws and the
                    // empty catch stops the sequence. Properties assigned before that key keep
                    // their new values and the rest keep their old ones. For example, if PrintRows
                    // is absent, Company is updated but ShowRows and every later property are not.
                    CacheManager.Company = GALLALIA.Common.DataConvert.ToString(map["Company"]);
                    CacheManager.PrintRows = GALLALIA.Common.DataConvert.ToInt32(map["PrintRows"]);
                    CacheManager.ShowRows = GALLALIA.Common.DataConvert.ToInt32(map["ShowRows"]);
                    CacheManager.AllowNegativePosition = GALLALIA.Common.DataConvert.ToBoolean(map["AllowNegativePosition"]);
                    CacheManager.OpenExcelAfterExport = GALLALIA.Common.DataConvert.ToBoolean(map["OpenExcelAfterExport"]);
                    CacheManager.LastLogin = GALLALIA.Common.DataConvert.ToString(map["LastLogin"]);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 保存系统设置
        /// </summary>
        public static bool SaveSettings()
        {
            // An exception from any SaveSetting call returns false, but keys saved before it stay
            // saved, so this order decides which values are written.
            try
            {
                GALLALIA.Model.sSetting set = new GALLALIA.Model.sSetting();
                set.SaveSetting("Company", Company);
                set.SaveSetting("ShowRows", ShowRows);
                set.SaveSetting("PrintRows", PrintRows);
                set.SaveSetting("AllowNegativePosition", AllowNegativePosition);
                set.SaveSetting("OpenExcelAfterExport", OpenExcelAfterExport);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
