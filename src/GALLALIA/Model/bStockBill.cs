/*
 * Typed accessors for table bStockBill, matching bBuyBill and bSaleBill except that there is no
 * CID property, so Add never writes a cid column. Total is decimal and unquoted, BillDate reads
 * the current time when unset, and the strings read null.
 */
using System;

namespace GALLALIA.Model
{
	/// <summary>
	/// 盘点单头
	/// </summary>
	public class bStockBill : BaseModel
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
