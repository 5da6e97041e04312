/*
 * Typed accessors for table cUnit: an int ID and a quoted string Name.
 */
using System.Data.OleDb;
using GALLALIA.Common;

namespace GALLALIA.Model
{
	/// <summary>
	/// 商品单位
	/// </summary>
	public class cUnit : BaseModel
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

	}
}
