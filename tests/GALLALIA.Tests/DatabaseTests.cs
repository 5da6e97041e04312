/*
 * Tests the model classes and helpers against a database that DatabaseTest builds afresh from
 * warehouse.sql for each test: goods saved, read, changed, walked and deleted, filtered and paged
 * lists, bill numbering and stock changes, and settings kept through CacheManager. Counts and
 * numbers such as a first bill number ending in 0001 hold only because no other test's rows are
 * present.
 */
using System;
using System.Data;
using GALLALIA.Common;
using GALLALIA.Logic;
using GALLALIA.Model;
using Xunit;

namespace GALLALIA.Tests
{
    public class DatabaseTests : DatabaseTest
    {
        /// <summary>
        /// Fails the test when Save returns false; the returned object carries the ID that Save
        /// gave it.
        /// </summary>
        private static cGoods AddGoods(string name, decimal price)
        {
            cGoods goods = new cGoods { Name = name, Price = price };
            Assert.True(goods.Save());
            return goods;
        }

        [Fact]
        public void GoodsSavedReadChangedWalkedAndDeleted()
        {
            int first = AddGoods("第一", 1m).ID;
            // The name holds a quote and the words Top 10, so it checks that escaping and the
            // SELECT TOP rewrite leave literals untouched.
            string name = "O'Neil 书包 :) Top 10 套装";
            cGoods added = AddGoods(name, 12.5m);
            int third = AddGoods("第三", 3m).ID;
            // IDs rise in order of saving, which FindNext and FindPrevious below rely on.
            Assert.True(added.ID > first);

            cGoods goods = new cGoods();
            Assert.True(goods.Get(added.ID));
            Assert.Equal(name, goods.Name);
            Assert.Equal(12.5m, goods.Price);
            // The condition is pasted into SQL as text, so the quote in the name must go through
            // SqlHelper.Escape.
            Assert.True(new cGoods().Find("Name = '" + SqlHelper.Escape(name) + "'"));

            goods.Price = 13.75m;
            goods.Color = "红";
            // Save on an object that was read updates its row rather than adding one, as the fresh
            // Get below shows.
            Assert.True(goods.Save());
            cGoods again = new cGoods();
            again.Get(added.ID);
            Assert.Equal(13.75m, again.Price);
            Assert.Equal("红", again.Color);

            // Walks by ID from the middle item: next is the third, nothing follows it, and
            // previous returns to the middle.
            Assert.True(again.FindNext());
            Assert.Equal(third, again.ID);
            Assert.False(again.FindNext());
            Assert.True(again.FindPrevious());
            Assert.Equal(added.ID, again.ID);

            Assert.True(again.Delete());
            // A row with a NULL Price, made by raw SQL, checks that an object read from it can
            // still be found and saved.
            SqlHelper.ExecuteNonQuery("INSERT INTO cGoods(Name, Price) VALUES('无价', NULL)");
            cGoods unpriced = new cGoods();
            Assert.True(unpriced.Find("Name = '无价'"));
            unpriced.Color = "蓝";
            Assert.True(unpriced.Save());
            // After deletion Get finds nothing, and Delete on a new object that has no row returns
            // false rather than throwing.
            Assert.False(new cGoods().Get(added.ID));
            Assert.False(new cGoods().Delete());
        }

        [Fact]
        public void ListsAndPages()
        {
            for (int i = 1; i <= 5; i++) { AddGoods("Top " + i, i); }
            cGoods goods = new cGoods();
            // With five items priced 1 to 5 in ID order, the arguments 2, 2 give the third and
            // fourth rows, and 2, 0 below gives two rows.
            DataTable page = goods.FindAll("Price > 0", "ID", 2, 2);
            Assert.Equal(new[] { "Top 3", "Top 4" }, new[] { page.Rows[0]["Name"], page.Rows[1]["Name"] });
            Assert.Equal(2, goods.FindAll("Name LIKE 'Top%'", "ID DESC", 2, 0).Rows.Count);
            // Price >= 3 matches the items priced 3, 4 and 5; an empty condition below gives every
            // row.
            Assert.Equal(3, goods.CountRows("Price >= 3"));
            Assert.Equal(5, goods.FindAll("").Rows.Count);

            WinFormPager pager = new WinFormPager { PageSize = 2 };
            // GetResult fills the pager's RecordCount; page 9, past the 3 pages, gives the last
            // page with its one row, Top 5.
            DataTable last = Utils.GetResult(pager, new[] { "cGoods", "Name", "", "ID" }, 9);
            Assert.Equal(5, pager.RecordCount);
            Assert.Equal(3, pager.PageCount);
            Assert.Equal("Top 5", ((DataRow)Assert.Single(last.Rows))["Name"]);
            // The third entry is the condition: Price < 5 leaves four rows, and page 2 of them at
            // 2 a page holds two.
            Assert.Equal(2, Utils.GetResult(pager, new[] { "cGoods", "Name", "Price < 5", "ID" }, 2).Rows.Count);
        }

        [Fact]
        public void PurchaseBillNumberedAndStockAdded()
        {
            cGoods goods = AddGoods("铅笔", 2m);
            Assert.True(goods.UpdateKC(goods.ID, 12.5m));
            Assert.True(goods.UpdateKC(goods.ID, -2.5m));
            goods.Get(goods.ID);
            // Stock changes add up as signed decimals: 12.5 − 2.5 = 10.
            Assert.Equal(10m, goods.KC);

            string day = DateTime.Now.ToString("yyMMdd");
            string number = Utils.GetNO("CG", "bBuyBill", "BillNum");
            // A number is the prefix, today as yyMMdd and a four-digit counter, so the first one
            // of the day ends in 0001.
            Assert.Equal("CG" + day + "0001", number);
            DateTime date = new DateTime(2026, 12, 13, 9, 30, 0);
            bBuyBill bill = new bBuyBill { BillNum = number, BillDate = date, Total = 25.5m, Operator = "admin" };
            Assert.True(bill.Save());
            // The counter comes from the table and column passed in: once this bill is saved CG
            // goes on to 0002, while XS starts at 0001 because bSaleBill holds no numbers.
            Assert.Equal("CG" + day + "0002", Utils.GetNO("CG", "bBuyBill", "BillNum"));
            Assert.Equal("XS" + day + "0001", Utils.GetNO("XS", "bSaleBill", "BillNum"));

            bBuyBill read = new bBuyBill();
            Assert.True(read.Get(bill.ID));
            // Time of day survives saving and reading, not only the date.
            Assert.Equal(date, read.BillDate);
            Assert.Equal(25.5m, read.Total);
            Assert.Equal(1, new bBuyBill().FindAll("BillNum = '" + number + "'").Rows.Count);
        }

        [Fact]
        public void SettingsSavedAndReadBack()
        {
            CacheManager.Company = "某某公司";
            CacheManager.ShowRows = 10;
            CacheManager.PrintRows = 15;
            CacheManager.AllowNegativePosition = true;
            CacheManager.OpenExcelAfterExport = false;
            CacheManager.SaveSettings();
            CacheManager.ShowRows = 30;
            CacheManager.SaveSettings();
            // Saving twice updates the same rows: five settings, five rows, not ten.
            Assert.Equal(5, new sSetting().CountRows(""));

            CacheManager.Company = null;
            CacheManager.ShowRows = CacheManager.PrintRows = 0;
            CacheManager.AllowNegativePosition = false;
            CacheManager.OpenExcelAfterExport = true;
            // Fields are cleared and a LastLogin row that SaveSettings never wrote is added, so
            // GetSettings must fill every value from the table.
            SqlHelper.ExecuteNonQuery("INSERT INTO sSetting(SettingName, SettingType, SettingValue) VALUES('LastLogin', 'System.String', 'admin')");
            CacheManager.GetSettings();
            Assert.Equal("某某公司", CacheManager.Company);
            // The second save's 30 is what was kept.
            Assert.Equal(30, CacheManager.ShowRows);
            Assert.Equal(15, CacheManager.PrintRows);
            Assert.True(CacheManager.AllowNegativePosition);
            Assert.False(CacheManager.OpenExcelAfterExport);
            Assert.Equal("admin", CacheManager.LastLogin);
            Assert.Equal("15", new sSetting().GetSettingValue("PrintRows"));
            // A setting that does not exist gives an empty string, not null.
            Assert.Equal("", new sSetting().GetSettingValue("NoSuchSetting"));
        }
    }
}
