/*
 * Typed accessors for table cWareHouse: an int ID and a quoted string Name.
 */
using System.Data.OleDb;
using GALLALIA.Common;

namespace GALLALIA.Model
{
	/// <summary>
	/// 仓库
	/// </summary>
	public class cWareHouse : BaseModel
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
