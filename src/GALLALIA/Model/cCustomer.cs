/*
 * Typed accessors for table cCustomer: an int ID and Type, with every other field stored as a
 * string that reads null when unset and is written quoted and escaped.
 */
using System;
using System.Data.OleDb;
using GALLALIA.Common;

namespace GALLALIA.Model
{
	/// <summary>
	/// 往来单位
	/// </summary>
	public class cCustomer : BaseModel
	{
		public int ID
		{
			get { return GetInt(this["id"]); }
			set { this["id"] = value; }
		}

		public string Name
		{
			get { return GetString(this["name"]); }
			set { this["name"] = value; }
		}

		/// <summary>
		/// Held as an int, so it goes into SQL unquoted and reads 0 when unset; nothing in this
		/// class restricts its values.
		/// </summary>
		public int Type
		{
			get { return GetInt(this["type"]); }
			set { this["type"] = value; }
		}

		public string Code
		{
			get { return GetString(this["code"]); }
			set { this["code"] = value; }
		}

		public string Contact
		{
			get { return GetString(this["contact"]); }
			set { this["contact"] = value; }
		}

		public string Phone
		{
			get { return GetString(this["phone"]); }
			set { this["phone"] = value; }
		}

		public string Mobile
		{
			get { return GetString(this["mobile"]); }
			set { this["mobile"] = value; }
		}

		public string Fax
		{
			get { return GetString(this["fax"]); }
			set { this["fax"] = value; }
		}

		public string Address
		{
			get { return GetString(this["address"]); }
			set { this["address"] = value; }
		}

		public string OtherInfo
		{
			get { return GetString(this["otherinfo"]); }
			set { this["otherinfo"] = value; }
		}

        /// <summary>
        /// Handled like any other string column; nothing in this class fills it from Name.
        /// </summary>
        public string PY
        {
            get { return GetString(this["py"]); }
            set { this["py"] = value; }
        }
	}
}
