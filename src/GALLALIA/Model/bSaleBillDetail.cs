/*
 * Typed accessors over table bSaleBillDetail, each mapped to one lowercase column key. All ids and
 * the three decimals go into SQL unquoted, and only Note is quoted. Amount is kept exactly as
 * assigned and is not computed from Quantity times Price.
 */
namespace GALLALIA.Model
{
	/// <summary>
	/// 销售单体
	/// </summary>
	public class bSaleBillDetail : BaseModel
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

		public decimal Price
		{
			get { return GetDecimal(this["price"]); }
			set { this["price"] = value; }
		}

		public decimal Amount
		{
			get { return GetDecimal(this["amount"]); }
			set { this["amount"] = value; }
		}

		public string Note
		{
			get { return GetString(this["note"]); }
			set { this["note"] = value; }
		}

	}
}
