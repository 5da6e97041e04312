/*
 * Builds paged queries and fills WinForms controls. GetResult counts matching rows through
 * SqlHelper, stores the count on the pager and clamps the requested page. It then passes table,
 * fields, filter, grouping and order to GetFindAllQuery, which builds a TOP query that skips
 * earlier pages with NOT IN. The List and Combo loaders add DataRowView items that the Select
 * methods later search by ValueMember, so each Select relies on its loader. The remaining methods
 * stand alone: initial letters, bill numbers, a date-choice table, grid filling, amounts in
 * Chinese capital numerals and saving an app setting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Configuration;

namespace GALLALIA.Common
{
    public class Utils
    {
        /// <summary>
        /// 获取分页后的结果集
        /// </summary>
        /// <param name="pager">WinFormPager</param>
        /// <param name="str">数据库查询参数(length=4:不适用分组查询,length=5:适用分组查询)</param>
        /// <param name="pageindex">当前查询的页码</param>
        /// <returns></returns>
        public static DataTable GetResult(WinFormPager pager, string[] str, int pageindex)
        {
            // str holds table, fields, WHERE condition and ORDER BY in slots 0-3; slot 4 names the
            // key column, and slot 5 gives GROUP BY only when there are exactly six entries.
            int limit = pager.PageSize;
            //获取主键ID(默认为ID)
            string pkey = str.Length >= 5 ? str[4] : "ID";
            //获取统计行数
            string findCount = "SELECT COUNT(*) FROM " + str[0];
            string groupby = str.Length == 6 ? str[5] : "";
            if (str[2] != "")
            {
                findCount += " WHERE " + str[2];
            }
            // The count uses only table and condition, not grouping, and is assigned before
            // PageCount is read below.
            pager.RecordCount = SqlHelper.GetValue(findCount);
            pageindex = pageindex > pager.PageCount ? pager.PageCount : pageindex;
            // High clamp runs first: a page past PageCount drops to it, and if PageCount is 0 the
            // page then becomes 1.
            pageindex = pageindex <= 0 ? 1 : pageindex;
            // PageSize 20 and page 3 give offset 40, so rows 41-60 are wanted.
            int offset = limit * (pageindex - 1);
            //获取分页结果集
            string cmdFind = GetFindAllQuery(str[0], pkey, str[1], str[2], groupby, str[3], limit, offset);
            return SqlHelper.GetTable(cmdFind);
        }

        /// <summary>
        /// 获取分页SQL命令字符串
        /// </summary>
        /// <param name="table">表名</param>
        /// <param name="pkey">主键名称</param>
        /// <param name="fields">字段</param>
        /// <param name="condition">子句</param>
        /// <param name="groupby">分组子句(GroupBy)</param>
        /// <param name="orderby">排序子句(OrderBy)</param>
        /// <param name="limit">限制取行数</param>
        /// <param name="offset">起始偏移</param>
        /// <returns></returns>
        public static string GetFindAllQuery(string table, string pkey, string fields, string condition, string groupby, string orderby, int limit, int offset)
        {
            string cmd = "SELECT TOP " + limit + " " + fields + " FROM " + table;
            string sub = "";
            // The first page skips nothing and is a plain TOP query with the optional clauses.
            if (offset == 0)
            {
                if (condition != "")
                {
                    cmd = cmd + " WHERE " + condition;
                }
                if (groupby != "")
                {
                    cmd = cmd + " GROUP BY " + groupby;
                }
                if (orderby != "")
                {
                    cmd = cmd + " ORDER BY " + orderby;
                }
            }
            else
            {
                cmd = cmd + " WHERE ";
                if (condition != "")
                {
                    sub = sub + " WHERE " + condition;
                    cmd = cmd + condition + " AND ";
                }
                if (orderby != "")
                {
                    sub = sub + " ORDER BY " + orderby;
                }
                // Later pages skip by key. Table T, key ID, fields *, no condition, order "ID
                // DESC", limit 20 and offset 40 give SELECT TOP 20 * FROM T WHERE ID NOT IN
                // (SELECT TOP 40 ID FROM T ORDER BY ID DESC) ORDER BY ID DESC. The subquery
                // repeats condition and order but not grouping.
                cmd = cmd + pkey + " NOT IN (SELECT TOP " + offset + " " + pkey + " FROM " + table + sub + ")";
                if (groupby != "")
                {
                    cmd = cmd + " GROUP BY " + groupby;
                }
                if (orderby != "")
                {
                    cmd = cmd + " ORDER BY " + orderby;
                }
            }
            return cmd;
        }

        /// <summary>
        /// 获取首字母字符串(实现)
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string GetPY(string text)
        {
            string PYStr = "";
            // Each item pairs a letter with an inclusive code range. Ranges run in ascending order
            // and each starts one after the last ends, so a code matches at most one letter. No
            // item exists for I, U or V.
            List<LetterItem> items = new List<LetterItem>();
            items.Add(new LetterItem("A", 0xb0a1, 0xb0c4));
            items.Add(new LetterItem("B", 0xb0c5, 0xb2c0));
            items.Add(new LetterItem("C", 0xb2c1, 0xb4ed));
            items.Add(new LetterItem("D", 0xb4ee, 0xb6e9));
            items.Add(new LetterItem("E", 0xb6ea, 0xb7a1));
            items.Add(new LetterItem("F", 0xb7a2, 0xb8c0));
            items.Add(new LetterItem("G", 0xb8c1, 0xb9fd));
            items.Add(new LetterItem("H", 0xb9fe, 0xbbf6));
            items.Add(new LetterItem("J", 0xbbf7, 0xbfa5));
            items.Add(new LetterItem("K", 0xbfa6, 0xc0ab));
            items.Add(new LetterItem("L", 0xc0ac, 0xc2e7));
            items.Add(new LetterItem("M", 0xc2e8, 0xc4c2));
            items.Add(new LetterItem("N", 0xc4c3, 0xc5b5));
            items.Add(new LetterItem("O", 0xc5b6, 0xc5bd));
            items.Add(new LetterItem("P", 0xc5be, 0xc6d9));
            items.Add(new LetterItem("Q", 0xc6da, 0xc8ba));
            items.Add(new LetterItem("R", 0xc8bb, 0xc8f5));
            items.Add(new LetterItem("S", 0xc8f6, 0xcbf9));
            items.Add(new LetterItem("T", 0xcbfa, 0xcdd9));
            items.Add(new LetterItem("W", 0xcdda, 0xcef3));
            items.Add(new LetterItem("X", 0xcef4, 0xd1b8));
            items.Add(new LetterItem("Y", 0xd1b9, 0xd4d0));
            items.Add(new LetterItem("Z", 0xd4d1, 0xd7f9));
            for (int i = 0; i < text.Length; i++)
            {
                char tempchar = text[i];
                // A character encoding to one byte under Encoding.Default, such as an ASCII letter
                // or digit, is kept and uppercased.
                byte[] bytes = System.Text.Encoding.Default.GetBytes(tempchar.ToString());
                if (bytes.Length == 1)
                {
                    PYStr += tempchar.ToString().ToUpper();
                }
                else
                {
                    short high = bytes[0];
                    short low = bytes[1];
                    // The first two bytes form one code, high * 256 + low. Bytes 0xB0 and 0xA1
                    // give 0xB0A1, inside the first range, so "A" is added. A code in no range
                    // adds nothing.
                    long code = (high * 0x100) + low;
                    foreach (LetterItem item in items)
                    {
                        if ((code >= item.MinValue) && (code <= item.MaxValue))
                        {
                            PYStr += item.Letter;
                        }
                    }
                }
            }
            return PYStr;
        }

        /// <summary>
        /// 加载ComboBox
        /// </summary>
        /// <param name="comboBox">ComboBox控件</param>
        /// <param name="dt">数据</param>
        /// <param name="flag">是否包含备选项</param>
        public static void LoadComboBox(ComboBox comboBox, DataTable dt, bool flag)
        {
            comboBox.Items.Clear();
            if (flag)
            {
                // The blank entry, with value 0, goes into the caller's table itself at index 0
                // and stays there after the call. DisplayMember and ValueMember must already name
                // columns of dt.
                DataRow row = dt.NewRow();
                row[comboBox.DisplayMember] = "";
                row[comboBox.ValueMember] = 0;
                dt.Rows.InsertAt(row, 0);
            }
            DataView dv = new DataView(dt);
            for (int i = 0; i < dv.Count; i++)
            {
                // Items are the DataRowView objects themselves, not a bound DataSource;
                // SelectComboBox casts them back.
                comboBox.Items.Add(dv[i]);
            }
        }

        /// <summary>
        /// 加载ListBox
        /// </summary>
        /// <param name="listBox">ListBox控件</param>
        /// <param name="dt">数据</param>
        /// <param name="flag">是否包含备选项</param>
        public static void LoadListBox(ListBox listBox, DataTable dt, bool flag)
        {
            listBox.Items.Clear();
            if (flag)
            {
                // As in LoadComboBox, the blank row with value 0 is added to dt itself.
                DataRow row = dt.NewRow();
                row[listBox.DisplayMember] = "";
                row[listBox.ValueMember] = 0;
                dt.Rows.InsertAt(row, 0);
            }
            DataView dv = new DataView(dt);
            for (int i = 0; i < dv.Count; i++)
            {
                listBox.Items.Add(dv[i]);
            }
        }

        /// <summary>
        /// 设置ComboBox焦点
        /// </summary>
        /// <param name="comboBox">ComboBox控件</param>
        /// <param name="value">指定值</param>
        public static void SelectComboBox(ComboBox comboBox, object value)
        {
            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                // Values are compared as strings, so 5 matches "5". The first match is selected,
                // and with none the selection stays unchanged. Every item must be a DataRowView.
                if (((DataRowView)comboBox.Items[i])[comboBox.ValueMember].ToString() == value.ToString())
                {
                    comboBox.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// 设置ListBox焦点
        /// </summary>
        /// <param name="listBox">ListBox控件</param>
        /// <param name="value">指定值</param>
        public static void SelectListBox(ListBox listBox, object value)
        {
            for (int i = 0; i < listBox.Items.Count; i++)
            {
                // Same string comparison and first-match rule as SelectComboBox.
                if (((DataRowView)listBox.Items[i])[listBox.ValueMember].ToString() == value.ToString())
                {
                    listBox.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// 获取单号(前缀+6位年月日+4位自动增量)
        /// </summary>
        /// <param name="prefix">前缀</param>
        /// <param name="table">表名</param>
        /// <param name="field">字段</param>
        /// <returns>单号</returns>
        public static string GetNO(string prefix, string table, string field)
        {
            // Two-digit year, then zero-padded month and day, six digits in all.
            string strYM = DateTime.Now.Year.ToString().Substring(2) + DateTime.Now.Month.ToString("00") + (DateTime.Now.Day).ToString("00");   //截取年月日（6位）
            int num = 1;
            // The BillNum column is matched against prefix plus date; field only names the column
            // whose maximum is read.
            object value = SqlHelper.ExecuteScalar("SELECT MAX(" + field + ") FROM " + table + " WHERE BillNum LIKE '" + SqlHelper.Escape(prefix + strYM) + "%'");
            // With no matching row, MAX returns DBNull and numbering starts at 1.
            if (value != DBNull.Value)
            {
                string strMax = value.ToString();
                // The maximum's last four characters are the sequence: a maximum ending "0007"
                // yields 8. Past 9999 a fifth digit appears, and a non-numeric tail makes
                // int.Parse throw.
                num = int.Parse(strMax.Substring(strMax.Length - 4)) + 1;   //截取后4位
            }
            return prefix + strYM + num.ToString("0000");
        }

        /// <summary>
        /// 固定时间范围段
        /// </summary>
        /// <returns>返回数据集</returns>
        public static DataTable GetDateTypeTable()
        {
            DataTable dt = new DataTable();
            // Ten fixed choices whose Value is the string "0" to "9" in display order; both
            // columns are string-typed.
            dt.Columns.Add("Text");
            dt.Columns.Add("Value");

            DataRow dr = dt.NewRow();

            dr["Text"] = "今天";
            dr["Value"] = "0";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Text"] = "昨天";
            dr["Value"] = "1";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Text"] = "前天";
            dr["Value"] = "2";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Text"] = "本周";
            dr["Value"] = "3";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Text"] = "上周";
            dr["Value"] = "4";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Text"] = "本月";
            dr["Value"] = "5";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Text"] = "上月";
            dr["Value"] = "6";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Text"] = "今年";
            dr["Value"] = "7";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Text"] = "去年";
            dr["Value"] = "8";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Text"] = "全部";
            dr["Value"] = "9";
            dt.Rows.Add(dr);

            return dt;
        }

        /// <summary>
        /// 加载DataGridView数据表格
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="dt"></param>
        public static void LoadDataGridView(DataGridView dgv, DataTable dt)
        {
            // Rows are rebuilt by hand, one per table row, so grid row i holds table row i.
            dgv.Rows.Clear();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dgv.Rows.Add();
                for (int j = 0; j < dgv.Columns.Count; j++)
                {

                    string columnName = dgv.Columns[j].DataPropertyName;
                    // A cell is filled only when its column's DataPropertyName names a column of
                    // dt. DBNull is not null, so it is copied too.
                    if (columnName != "" && dt.Columns[columnName] != null && dt.Rows[i][columnName] != null)
                    {
                        dgv.Rows[i].Cells[j].Value = dt.Rows[i][columnName];
                    }
                }
            }
        }

        /// <summary>
        /// 大小金额转换
        /// </summary>
        /// <param name="Num"></param>
        /// <returns></returns>
        public static string NumCHN(decimal Num)
        {
            // strNum is indexed by digit value. strIn lists 14 place units from highest to lowest,
            // ending with 元, 角 and 分.
            string strNum = "零壹贰叁肆伍陆柒捌玖";
            string strIn = "仟佰拾亿仟佰拾万仟佰拾元角分";
            string strOut = string.Empty;
            if (Num < 0)
            {
                strOut += "负";
                Num = -Num;
            }
            // Once the point is removed only digits remain, and the last two are read as 角 and 分;
            // if no point appears, "00" is appended instead.
            string strCur = Num.ToString("F");
            if (strCur.IndexOf(".") < 0)
                strCur += "00";
            else
                strCur = strCur.Replace(".", string.Empty);
            if (Num == 0)
                strOut = "零";
            // This lines up the last digit with 分: "100550" has 6 digits, so j starts at 8. More
            // than twelve integer digits make j negative, and the Substring calls throw.
            int j = strIn.Length - strCur.Length;
            // Tracing 1005.5: 壹仟, one 零 for both zeros, 伍元, 伍角, then a 零 for 分 removed below,
            // giving 壹仟零伍元伍角.
            for (int i = 0; i < strCur.Length; i++)
            {
                string strI = strCur.Substring(i, 1);
                for (int k = 0; k < 10; k++)
                {
                    // The k loop only finds the digit's value; each break leaves it, not the digit
                    // loop.
                    if (int.Parse(strI) == k)
                    {
                        if (int.Parse(strI) == 0)
                        {
                            string strUnit = strIn.Substring(j, 1);
                            // A zero in the 亿, 万 or 元 place still writes its unit, after trimming
                            // pending 零, except 万 right after 亿. Any other zero writes one 零
                            // unless the output already ends in one.
                            if (Num >= 1 && "亿万元".IndexOf(strUnit) >= 0 && !(strUnit == "万" && strOut.TrimEnd('零').EndsWith("亿")))
                                strOut = strOut.TrimEnd('零') + strUnit;
                            else if (strOut.LastIndexOf("零") == strOut.Length - 1)
                                break;
                            else
                                strOut += strNum.Substring(k, 1);
                            break;
                        }
                        else
                        {
                            strOut += strNum.Substring(k, 1);
                            strOut += strIn.Substring(j, 1);
                        }
                    }
                }
                j++;
            }
            // A trailing 零 is dropped unless it is the whole output.
            if (strOut.LastIndexOf("零") == strOut.Length - 1 && strOut.Length > 1)
                strOut = strOut.Substring(0, strOut.Length - 1);
            // For zero, 零 from above gets 元 here and then 整 below, giving 零元整.
            if (strCur.Length > 2 && Num == 0)
                strOut += "元";
            // 整 is added only when neither 角 nor 分 was written.
            if (strOut.IndexOf("角") < 0 && strOut.IndexOf("分") < 0)
                strOut += "整";
            return strOut;
        }

        /// <summary>
        /// 改app.config中value的值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool SaveAppSetting(string key, string value)
        {
            try
            {
                var cfa = System.Configuration.ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // A key absent from appSettings makes this line throw; any exception returns false
                // rather than propagating.
                cfa.AppSettings.Settings[key].Value = value;
                cfa.Save(ConfigurationSaveMode.Modified);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
