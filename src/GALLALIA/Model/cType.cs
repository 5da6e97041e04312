/*
 * Typed accessors for table cType: an int ID written unquoted and a string Name written quoted.
 */
using System.Data.OleDb;
using GALLALIA.Common;

namespace GALLALIA.Model
{
	/// <summary>
	/// 商品类型
	/// </summary>
	public class cType : BaseModel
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
