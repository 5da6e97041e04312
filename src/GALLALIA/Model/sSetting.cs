/*
 * Stores settings as rows holding a name, a type name and the value as text in table sSetting. All
 * reads every row into a dictionary. GetSettingValue and SaveSetting look up one row by name
 * through Find, which loads that row into this instance.
 */
using System.Data.OleDb;
using System.Collections.Generic;
using GALLALIA.Common;

namespace GALLALIA.Model
{
	/// <summary>
	/// 系统参数
	/// </summary>
	public class sSetting : BaseModel
	{
		public int ID
		{
			get { return GetInt(this["id"]); }
			set { this["id"] = value; }
		}

		public string SettingName
		{
			get { return GetString(this["settingname"]); }
			set { this["settingname"] = value; }
		}

		public string SettingType
		{
			get { return GetString(this["settingtype"]); }
			set { this["settingtype"] = value; }
		}

		public string SettingValue
		{
			get { return GetString(this["settingvalue"]); }
			set { this["settingvalue"] = value; }
		}

        /// <summary>
        /// Later rows with the same SettingName overwrite earlier ones, and a null SettingValue
        /// becomes an empty string.
        /// </summary>
        public Dictionary<string, string> All()
        {
            Dictionary<string, string> list = new Dictionary<string, string>();

            using (OleDbDataReader oReader = SqlHelper.ExecuteReader("SELECT * FROM [" + table + "]"))
            {
                while (oReader.Read())
                {
                    for (int i = 0; i < oReader.FieldCount; i++)
                    {
                        list[oReader["SettingName"].ToString()] = oReader["SettingValue"].ToString();
                    }
                }
            }

            return list;
        }

        public string GetSettingValue(string name)
        {
            string value = string.Empty;
            // Returns an empty string when no row matches; a match also loads that row into this
            // instance.
            if (Find("settingname='" + SqlHelper.Escape(name) + "'"))
            {
                value = this.SettingValue;
            }
            return value;
        }
        public bool SaveSetting(string name, object value)
        {
            bool flag = false;
            if (Find("settingname='" + SqlHelper.Escape(name) + "'"))
            {
                // Find has loaded the row's id, so Update rewrites that same row; a value of 5
                // stores SettingType System.Int32 and SettingValue 5.
                this.SettingType = value.GetType().ToString();
                this.SettingValue = value.ToString();
                flag = Update();
            }
            else
            {
                // Entries left in this instance by earlier loads are inserted along with the new
                // name, type and value.
                this.SettingName = name;
                this.SettingType = value.GetType().ToString();
                this.SettingValue = value.ToString();
                flag = Add();
            }
            return flag;
        }
	}
}
