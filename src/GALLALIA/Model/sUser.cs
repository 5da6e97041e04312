/*
 * Typed accessors for table sUser: every property except ID is a string that is written quoted and
 * escaped and reads null when absent. Nothing here looks users up by Login or checks Password.
 */
using System.Data.OleDb;
using GALLALIA.Common;

namespace GALLALIA.Model
{
	/// <summary>
	/// 用户表
	/// </summary>
	public class sUser : BaseModel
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

		public string Login
		{
			get { return GetString(this["login"]); }
			set { this["login"] = value; }
		}

		public string Password
		{
			get { return GetString(this["password"]); }
			set { this["password"] = value; }
		}

		public string Description
		{
			get { return GetString(this["description"]); }
			set { this["description"] = value; }
		}

	}
}
