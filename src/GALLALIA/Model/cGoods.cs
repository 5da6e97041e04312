/*
 * Typed accessors for table cGoods, plus a direct stock adjustment. TypeID/TypeName and
 * WHID/WHName are separate entries, so setting an id does not fill in the matching name. UpdateKC
 * changes a row's KC in the database without reading or writing this instance's entries.
 */
using GALLALIA.Common;

namespace GALLALIA.Model
{
	/// <summary>
    /// 商品
	/// </summary>
	public class cGoods : BaseModel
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

		public string Code
		{
			get { return GetString(this["code"]); }
			set { this["code"] = value; }
		}

		public string Model
		{
			get { return GetString(this["model"]); }
			set { this["model"] = value; }
		}

		public string Unit
		{
			get { return GetString(this["unit"]); }
			set { this["unit"] = value; }
		}

		public string Color
		{
			get { return GetString(this["color"]); }
			set { this["color"] = value; }
		}

		public string ImgNum
		{
			get { return GetString(this["imgnum"]); }
			set { this["imgnum"] = value; }
		}

		public decimal Price
		{
			get { return GetDecimal(this["price"]); }
			set { this["price"] = value; }
		}

		public int TypeID
		{
			get { return GetInt(this["typeid"]); }
			set { this["typeid"] = value; }
		}

		public string TypeName
		{
			get { return GetString(this["typename"]); }
			set { this["typename"] = value; }
		}

		public int WHID
		{
			get { return GetInt(this["whid"]); }
			set { this["whid"] = value; }
		}

		public string WHName
		{
			get { return GetString(this["whname"]); }
			set { this["whname"] = value; }
		}

		public decimal KC
		{
			get { return GetDecimal(this["kc"]); }
			set { this["kc"] = value; }
		}

		public string OtherInfo
		{
			get { return GetString(this["otherinfo"]); }
			set { this["otherinfo"] = value; }
		}

        public string PY
        {
            get { return GetString(this["py"]); }
            set { this["py"] = value; }
        }

        /// <summary>
        /// Adds quantity to the stored KC in one statement, relative to the current database value;
        /// gid 4 and quantity -2.5 give UPDATE cGoods SET KC=KC+-2.5 WHERE ID=4. The table and key
        /// are written literally rather than taken from table and pkey, and this instance's KC is
        /// not refreshed.
        /// </summary>
        public bool UpdateKC(int gid, decimal quantity)
        {
            return SqlHelper.Execute("UPDATE cGoods SET KC=KC" + "+" + quantity + " WHERE ID=" + gid);
        }
	}
}
