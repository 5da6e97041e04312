/*
 * Starts the warehouse program on its database and books one purchase: a goods item, a numbered
 * purchase bill and one detail line, after which stock rises by the detail's quantity and is read
 * back for printing. The steps run in a fixed order: an old ck.mdb is upgraded first, the check on
 * warehouse.mdb comes before SqlHelper.Open, the schema script runs only for a new database, and
 * SqlHelper is closed last.
 */
using System;
using System.IO;
using GALLALIA.Common;
using GALLALIA.Logic;
using GALLALIA.Model;

namespace GALLALIA.Example
{
    /// <summary>
    /// What the program does with the library at its start, then one purchase bill into stock.
    /// </summary>
    class Program
    {
        static void Main()
        {
            if (File.Exists(Path.Combine("Data", "ck.mdb")))
            {
                UpgradeHelper.UpgradeFromVersion1_0();
            }
            // Taken before SqlHelper.Open, which with the SQLite provider creates a missing
            // database file, so the flag still tells a new database from an existing one.
            bool create = !File.Exists(Path.Combine("Data", "warehouse.mdb"));
            SqlHelper.Open();
            if (create)
            {
                // The script is split on every ';', so no statement in warehouse.sql may hold a
                // semicolon inside a literal; blank pieces, such as the one after the last ';',
                // are skipped.
                foreach (string statement in File.ReadAllText(Path.Combine("Data", "warehouse.sql")).Split(';'))
                {
                    if (statement.Trim() != "") { SqlHelper.ExecuteNonQuery(statement); }
                }
            }
            CacheManager.GetSettings();

            cGoods goods = new cGoods { Name = "铅笔", Unit = "支", Price = 2.5m };
            goods.PY = Utils.GetPY(goods.Name);
            goods.Save();

            // Total is set up front as 100 × 2.5 = 250, matching the detail's Quantity and Amount
            // below.
            bBuyBill bill = new bBuyBill { BillNum = Utils.GetNO("CG", "bBuyBill", "BillNum"), BillDate = DateTime.Now, Operator = "admin", Total = 100 * goods.Price };
            bill.Save();
            bBuyBillDetail detail = new bBuyBillDetail { BillID = bill.ID, GoodsID = goods.ID, Quantity = 100, Price = goods.Price, Amount = bill.Total };
            detail.Save();
            // UpdateKC changes the stored stock only; Get reloads the object so goods.KC shows the
            // new value.
            goods.UpdateKC(goods.ID, detail.Quantity);
            goods.Get(goods.ID);

            Console.WriteLine("采购单号: " + bill.BillNum);
            Console.WriteLine(goods.Name + "(" + goods.PY + ") 库存: " + goods.KC + goods.Unit);
            Console.WriteLine("合计: " + Utils.NumCHN(bill.Total));
            SqlHelper.Close();
        }
    }
}
