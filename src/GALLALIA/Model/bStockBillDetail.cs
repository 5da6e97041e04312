/*
 * Typed accessors for table bStockBillDetail. KC sits beside Quantity as a second decimal; both,
 * like the ids, go into SQL unquoted and read 0 when unset. Note is the only quoted column.
 */
namespace GALLALIA.Model
{
	/// <summary>
	/// 盘点单体
	/// </summary>
	public class bStockBillDetail : BaseModel
	{
		public int ID
		{
			get { return GetInt(this["id"]); }
			set { this["id"] = value; }
		}

		public int BillID
		{
			get { return GetInt(this["billid"]); }
			set { this["billid"] = value; }
		}

		public int GoodsID
		{
			get { return GetInt(this["goodsid"]); }
			set { this["goodsid"] = value; }
		}

		public decimal Quantity
		{
			get { return GetDecimal(this["quantity"]); }
			set { this["quantity"] = value; }
		}

		public decimal KC
		{
			get { return GetDecimal(this["kc"]); }
			set { this["kc"] = value; }
		}

		public string Note
		{
			get { return GetString(this["note"]); }
			set { this["note"] = value; }
		}

	}
}
