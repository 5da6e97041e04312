/*
 * Maps one database table onto a Hashtable whose keys are lowercase column names, and derived
 * models expose typed properties that read and write those entries. The constructor works out the
 * table name and records which properties are numeric. Add, Update and Find build SQL text from
 * the entries through SqlHelper, quoting every column that is not numeric. Save chooses Add or
 * Update by whether the key entry is empty, and Add stores the new key back so the next Save
 * updates. The query methods return readers, tables or counts without touching the entries.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Reflection;
using GALLALIA.Common;

namespace GALLALIA.Model
{
	/// <summary>
	/// 数据表通用访问类
	///excel版本
	/// </summary>
	public abstract class BaseModel : Hashtable
	{
		/// <summary>
		/// Table name used in every statement; a derived class field initializer runs before this
		/// constructor, so a value set there skips the class-name rule.
		/// </summary>
		protected string table;
		/// <summary>
		/// Key column name, compared in lowercase against the entries but written into SQL as
		/// given.
		/// </summary>
		protected string pkey = "ID";
		/// <summary>
		/// Add and Update look each column up here: listed columns are written bare, all others
		/// quoted and escaped.
		/// </summary>
		protected ArrayList list = new ArrayList();		// 需要转化为数值格式的字段

		public BaseModel()
		{
			// 获取表名: 约定类名为表名, 去掉结尾的"Model", 例如如果类名为LoginModel, 表名为Login
 			if (table == null)
			{
				table = this.GetType().Name;
				// Without a Model suffix the class name is kept whole, so bBuyBill maps to table
				// bBuyBill.
				if (table.EndsWith("Model")) { table = table.Substring(0, table.Length-5); }
			}
			// Reflection also returns public properties inherited from Hashtable, such as Count,
			// so their lowercase names enter the list too; DateTime and string properties stay out
			// and are always quoted.
			PropertyInfo[] pi = this.GetType().GetProperties();
			foreach (PropertyInfo p in pi)
			{
				Type pt = p.PropertyType;
				if (pt == typeof(Boolean) || pt == typeof(Int32) || pt == typeof(Single) || pt == typeof(Decimal) || pt == typeof(Double))
				{
					list.Add(p.Name.ToLower());
				}
			}
		}

		protected bool IsNullOrEmptyKey()
		{
			string key = pkey.ToLower();
			// A key of 0 counts as empty, so an ID set to 0 makes Save insert just as a missing ID
			// does.
			return this[key] == null || this[key].ToString() == "" || this[key].ToString() == "0";
		}

		/// <summary>
		/// 新增一条记录, 如果字段的值为null则忽略不处理
		/// </summary>
		/// <returns></returns>
		public bool Add()
		{
			string fieldnames = "";
			string values = "";
			string key = pkey.ToLower();
			int fieldcount = 0;
			// Hashtable order is unspecified, so column order varies between calls; names and
			// values are appended in the same pass and stay paired.
			foreach (string column in this.Keys)
			{
				// Null entries are left out, and the key is never inserted, so the database
				// supplies it.
				if (this[column] == null || column == key) { continue; }
				if (fieldcount > 0) { fieldnames += ","; values += ","; }
				fieldnames += "[" + column + "]";
				// Example: Total 12.5 is written as 12.5, while BillDate is converted to text and
				// quoted.
				if (list.IndexOf(column)>-1)
				{
					values += this[column].ToString();
				} else {
					values += "'" + SqlHelper.Escape(this[column].ToString()) + "'";
				}
				fieldcount++;
			}
			// With no non-null column there is nothing to insert, and no statement is run.
			if (fieldcount == 0) { return false; }
			string sql = "INSERT INTO [" + table + "] (" + fieldnames + ") VALUES (" + values + ")";
			bool suc = SqlHelper.Execute(sql);
			if (suc)
			{
				// Takes the table's largest key as this record's key, which makes IsNullOrEmptyKey
				// false so a later Save goes to Update.
				this[key] = SqlHelper.ExecuteScalar("SELECT MAX([" + key + "]) FROM " + table);
			}
			return suc;
		}

		/// <summary>
		/// 更改一条记录, 如果字段的值为null则忽略不处理
		/// </summary>
		/// <returns></returns>
		public bool Update()
		{
			string key = pkey.ToLower();
			string sql = "UPDATE [" + table + "] SET ";
			int fieldcount = 0;
			foreach (string column in this.Keys)
			{
				// Unlike Add, DBNull entries are also skipped, so columns that Find loaded as
				// database nulls are left as they are in the row.
				if (this[column] == null || this[column] == DBNull.Value || column == key) { continue; }
				if (fieldcount > 0) { sql += ","; }
				sql += "[" + column + "]=";
				if (list.IndexOf(column)>-1)
				{
					sql += this[column].ToString();
				} else {
					sql += "'" + SqlHelper.Escape(this[column].ToString()) + "'";
				}
				fieldcount++;
			}
			if (fieldcount == 0) { return false; }
			// The key is appended unquoted and must be present; for key 7 the statement ends WHERE
			// [id]=7.
			sql += " WHERE [" + key + "]=" + this[key].ToString();
			return SqlHelper.Execute(sql);
		}

		public bool Save()
		{
			if (IsNullOrEmptyKey()) {
				return Add();
			} else {
				return Update();
			}
		}

		public bool Delete()
		{
			string key = pkey.ToLower();
			// An empty or 0 key returns false without running any statement.
			if (IsNullOrEmptyKey()) { return false; }
			return Delete(DataConvert.ToInt32(this[key]));
		}

		public bool Delete(int id)
		{
			// Key 7 gives WHERE [ID] IN (7).
			return SqlHelper.Execute("DELETE FROM [" + table + "] WHERE [" + pkey + "] IN (" + id + ")");
		}

		/// <summary>
		/// 删除一条或多条记录
		/// </summary>
		/// <param name="condition"></param>
		/// <returns></returns>
		public bool Delete(string condition)
		{
			// The condition is raw SQL placed after AND, so it must be a complete, non-empty
			// predicate.
			string sql = "DELETE FROM [" + table + "] WHERE 1=1 AND " + condition;
			return SqlHelper.Execute(sql);
		}

		/// <summary>
		/// 根据条件查找记录并加载对象
		/// </summary>
		/// <param name="condition"></param>
		/// <returns></returns>
		public bool Find(string condition)
		{
			// The condition follows WHERE as written, so it may carry an ORDER BY that decides
			// which row TOP 1 picks, as FindPrevious and FindNext rely on.
			string sql = "SELECT TOP 1 * FROM [" + table + "] WHERE " + condition;
			using (OleDbDataReader reader = SqlHelper.ExecuteReader(sql))
			{
				if (reader.Read())
				{
					for (int i = 0; i < reader.FieldCount; i++)
					{
						// Each returned column overwrites its lowercase entry, the key included,
						// so a later Save updates this row; entries for columns not returned keep
						// their old values.
						this[reader.GetName(i).ToLower()] = reader.GetValue(i);
					}
					return true;
				}
			}
			// When no row matches, the entries are left unchanged.
			return false;
		}

		public bool FindPrevious()
		{
			if (IsNullOrEmptyKey()) { return false; }
			// With key 5 this runs ID<5 ORDER BY ID DESC, loading the nearest lower key; below the
			// first row it returns false.
			return Find(pkey+"<"+this[pkey.ToLower()].ToString()+" ORDER BY "+pkey+" DESC");
		}

		public bool FindNext()
		{
			if (IsNullOrEmptyKey()) { return false; }
			// With key 5 this loads the row with the smallest key above 5.
			return Find(pkey+">"+this[pkey.ToLower()].ToString()+" ORDER BY "+pkey);
		}

		/// <summary>
		/// 获取指定ID的记录
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public bool Get(int id)
		{
			return Find("[" + pkey + "]=" + id);
		}

		/// <summary>
		/// 返回指定ID的一行记录的DataRow
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public DataRow GetRow(int id)
		{
			return SqlHelper.GetRow("SELECT TOP 1 * FROM [" + table + "] WHERE [" + pkey + "]=" + id);
		}

		/// <summary>
		/// 根据条件返回多行记录的DataTable
		/// </summary>
		/// <param name="fields"></param>
		/// <param name="condition"></param>
		/// <param name="orderby"></param>
		/// <returns></returns>
		public DataTable GetTable(string fields, string condition, string orderby)
		{
			return FindAll(fields, condition, orderby);
		}

		/// <summary>
		/// 根据条件返回多行记录的DataTable (LIMIT/OFFSET版本)
		/// </summary>
		/// <param name="fields"></param>
		/// <param name="condition"></param>
		/// <param name="limit"></param>
		/// <param name="offset"></param>
		/// <returns></returns>
		public DataTable GetTable(string fields, string condition, string orderby, int limit, int offset)
		{
			return FindAll(fields, condition, orderby, limit, offset);
		}

		/// <summary>
		/// 根据条件返回多行记录的DataReader
		/// </summary>
		/// <param name="fields"></param>
		/// <param name="condition"></param>
		/// <param name="orderby"></param>
		/// <returns></returns>
		public OleDbDataReader GetReader(string fields, string condition, string orderby)
		{
			// An empty condition or orderby omits that clause; the caller owns the returned reader
			// and must dispose it.
			string sql = "SELECT " + fields + " FROM [" + table + "]";
			if (condition != "") { sql += " WHERE " + condition; }
			if (orderby != "") { sql += " ORDER BY " + orderby; }
			return SqlHelper.ExecuteReader(sql);
		}

		/// <summary>
		/// 根据条件返回多行记录的DataReader (LIMIT/OFFSET版本)
		/// </summary>
		/// <param name="fields"></param>
		/// <param name="condition"></param>
		/// <param name="limit"></param>
		/// <param name="offset"></param>
		/// <returns></returns>
		public OleDbDataReader GetReader(string fields, string condition, string orderby, int limit, int offset)
		{
			string sql = GetFindAllQuery(fields, condition, orderby, limit, offset);
			return SqlHelper.ExecuteReader(sql);
		}

		/// <summary>
		/// 根据条件获取记录集，很方便不过很浪费内存
		/// </summary>
		/// <param name="condition"></param>
		/// <returns></returns>
		public DataTable FindAll(string condition)
		{
			return FindAll("*", condition, "");
		}

		public DataTable FindAll(string condition, string orderby)
		{
			return FindAll("*", condition, orderby);
		}

		public DataTable FindAll(string fields, string condition, string orderby)
		{
			DataTable dt = new DataTable();
			string sql = "SELECT " + fields + " FROM [" + table + "]";
			if (condition != "") { sql += " WHERE " + condition; }
			if (orderby != "") { sql += " ORDER BY " + orderby; }
			// The reader is disposed once DataTable.Load has copied every row.
			using (OleDbDataReader reader = SqlHelper.ExecuteReader(sql))
			{
				dt.Load(reader);
			}
			return dt;
		}

		public DataTable FindAll(string condition, int limit, int offset)
		{
			return FindAll("*", condition, "", limit, offset);
		}

		public DataTable FindAll(string condition, string orderby, int limit, int offset)
		{
			return FindAll("*", condition, orderby, limit, offset);
		}

		public DataTable FindAll(string fields, string condition, string orderby, int limit, int offset)
		{
			DataTable dt = new DataTable();
			string sql = GetFindAllQuery(fields, condition, orderby, limit, offset);
			using (OleDbDataReader reader = SqlHelper.ExecuteReader(sql))
			{
				dt.Load(reader);
			}
			return dt;
		}

		public int CountRows(string condition)
		{
			string sql = "SELECT COUNT(*) FROM [" + table + "]";
			if (condition != "")
			{
				sql += " WHERE " + condition;
			}
			return SqlHelper.GetValue(sql);
		}

		/// <summary>
		/// Pages with TOP plus NOT IN. Example: limit 10, offset 20, condition CID=3, orderby ID
		/// gives SELECT TOP 10 * FROM [bBuyBill] WHERE CID=3 AND [ID] NOT IN (SELECT TOP 20 [ID]
		/// FROM [bBuyBill] WHERE CID=3 ORDER BY ID) ORDER BY ID. Offset 0 is a plain TOP query.
		/// </summary>
		protected string GetFindAllQuery(string fields, string condition, string orderby, int limit, int offset)
		{
			string sql = "SELECT TOP " + limit + " " + fields + " FROM [" + table + "]";
			string limitCond = "";
			if (offset == 0)
			{
				if (condition != "") { sql += " WHERE " + condition; }
				if (orderby != "") { sql += " ORDER BY " + orderby; }
			}
			else
			{
				sql += " WHERE ";
				if (condition != "")
				{
					limitCond += " WHERE " + condition;
					sql += condition + " AND ";
				}
				if (orderby != "") { limitCond += " ORDER BY " + orderby; }
				// The subquery repeats the same condition and ordering, so the excluded keys are
				// the first offset rows of the result that is being paged.
				sql += "[" + pkey + "] NOT IN (SELECT TOP " + offset + " [" + pkey + "] FROM [" + table + "]" + limitCond + ")";
				if (orderby != "") { sql += " ORDER BY " + orderby; }
			}
			return sql;
		}

		protected string GetString(object value)
		{
			// DBNull.Value converts to an empty string, so a database null reads as "" rather than
			// null.
			if (value == null) { return null; }
			return value.ToString();
		}

		protected char GetChar(object value)
		{
			return Convert.ToChar(value);
		}

		protected bool GetBoolean(object value)
		{
			return value==null || value.ToString()=="" ? false : Convert.ToBoolean(value);
		}

		/// <summary>
		/// A database null also has empty text, so it reads as 0 here.
		/// </summary>
		protected int GetInt(object value)
		{
			return value==null || value.ToString()=="" ? 0 : Convert.ToInt32(value);
		}

		protected float GetFloat(object value)
		{
			return value==null || value.ToString()=="" ? 0 : float.Parse(value.ToString());
		}

		protected double GetDouble(object value)
		{
			return value==null || value.ToString()=="" ? 0 : Convert.ToDouble(value);
		}

		protected decimal GetDecimal(object value)
		{
			return value==null || value.ToString()=="" ? 0 : Convert.ToDecimal(value);
		}

		protected DateTime GetDateTime(object value)
		{
			// An unset date reads as the current time, so each read of a missing entry can return
			// a different value.
			return value==null || value.ToString()=="" ? DateTime.Now : Convert.ToDateTime(value);
		}

	}
}
