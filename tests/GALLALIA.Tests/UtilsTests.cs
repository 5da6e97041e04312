/*
 * Tests Utils: pinyin initials, amounts in Chinese capital numerals, loading and selecting
 * WinForms lists from the date-type table, filling a grid by DataPropertyName and saving
 * application settings.
 */
using System.Data;
using System.Windows.Forms;
using GALLALIA.Common;
using Xunit;

namespace GALLALIA.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void GetPYGivesFirstLetters()
        {
            Assert.Equal("XSSB", Utils.GetPY("学生书包"));
            // Latin letters are kept and upper-cased after the Chinese initials.
            Assert.Equal("XLABC", Utils.GetPY("迅雷abc"));
            Assert.Equal("ZHRMGHG", Utils.GetPY("中华人民共和国"));
        }

        [Fact]
        public void NumCHNWritesAmountInCapitals()
        {
            // The cases cover whole amounts ending in 元整, a trailing 角, zero digits dropped inside
            // 壹拾万伍仟, 亿 for 100000000, an amount under one yuan with no 元, and zero as 零元整.
            Assert.Equal("壹仟贰佰叁拾肆元整", Utils.NumCHN(1234m));
            Assert.Equal("壹仟贰佰叁拾肆元伍角", Utils.NumCHN(1234.5m));
            Assert.Equal("壹拾元整", Utils.NumCHN(10m));
            Assert.Equal("壹拾元伍角", Utils.NumCHN(10.5m));
            Assert.Equal("壹拾万伍仟元伍角", Utils.NumCHN(105000.5m));
            Assert.Equal("壹亿元整", Utils.NumCHN(100000000m));
            Assert.Equal("伍角", Utils.NumCHN(0.5m));
            Assert.Equal("零元整", Utils.NumCHN(0m));
        }

        [Fact]
        public void LoadAndSelectComboBoxAndListBox()
        {
            ComboBox comboBox = new ComboBox { DisplayMember = "Text", ValueMember = "Value" };
            Utils.LoadComboBox(comboBox, Utils.GetDateTypeTable(), true);
            // True adds a blank first item: the table's 10 rows, as the list box below shows,
            // become 11 items.
            Assert.Equal(11, comboBox.Items.Count);
            Assert.Equal("", ((DataRowView)comboBox.Items[0])["Text"]);
            // Selection is by value, not position: with the blank item first, value 5 sits at
            // position 6 and shows 本月.
            Utils.SelectComboBox(comboBox, 5);
            Assert.Equal("本月", ((DataRowView)comboBox.SelectedItem)["Text"]);

            ListBox listBox = new ListBox { DisplayMember = "Text", ValueMember = "Value" };
            Utils.LoadListBox(listBox, Utils.GetDateTypeTable(), false);
            Assert.Equal(10, listBox.Items.Count);
            Utils.SelectListBox(listBox, "9");
            // Without the blank item, value "9" sits at index 9.
            Assert.Equal(9, listBox.SelectedIndex);
        }

        [Fact]
        public void LoadDataGridViewFillsByDataPropertyName()
        {
            DataGridView dgv = new DataGridView();
            dgv.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Value" });
            dgv.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "" });
            dgv.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Text" });
            // Each grid column is filled from the table column named by its DataPropertyName; the
            // column with an empty name stays null.
            Utils.LoadDataGridView(dgv, Utils.GetDateTypeTable());
            Assert.Equal("1", dgv.Rows[1].Cells[0].Value);
            Assert.Null(dgv.Rows[1].Cells[1].Value);
            // Row 1 of the date-type table holds the value "1" and the text 昨天.
            Assert.Equal("昨天", dgv.Rows[1].Cells[2].Value);
        }

        [Fact]
        public void SaveAppSettingChangesOnlyExistingKeys()
        {
            // SaveAppSetting writes to the executable's configuration file and returns true only
            // for a key already there, so the test's config must hold a Theme key; an unknown key
            // gives false.
            Assert.True(Utils.SaveAppSetting("Theme", "Blue"));
            var config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);
            Assert.Equal("Blue", config.AppSettings.Settings["Theme"].Value);
            Assert.False(Utils.SaveAppSetting("NoSuchKey", "x"));
        }
    }
}
