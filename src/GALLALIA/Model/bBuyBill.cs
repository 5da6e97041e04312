/*
 * Typed accessors over the entries of table bBuyBill, each property tied to one lowercase key that
 * BaseModel uses as the column name. Missing values read as 0, null or the current time; ID, CID
 * and Total go into SQL unquoted, while BillDate is quoted.
 */
using System;

namespace GALLALIA.Model
{
	/// <summary>
	/// 采购单头
	/// </summary>
	public class bBuyBill : BaseModel
	{
		public int ID
		{
			get { return GetInt(this["id"]); }
			set { this["id"] = value; }
		}

		public string BillNum
		{
			get { return GetString(this["billnum"]); }
			set { this["billnum"] = value; }
		}

		public DateTime BillDate
		{
			get { return GetDateTime(this["billdate"]); }
			set { this["billdate"] = value; }
		}

		public int CID
		{
			get { return GetInt(this["cid"]); }
			set { this["cid"] = value; }
		}

		public string Operator
		{
			get { return GetString(this["operator"]); }
			set { this["operator"] = value; }
		}

		public decimal Total
		{
			get { return GetDecimal(this["total"]); }
			set { this["total"] = value; }
		}

		public string OtherInfo
		{
			get { return GetString(this["otherinfo"]); }
			set { this["otherinfo"] = value; }
		}

	}
}
