/*
 * A paging control that keeps the page size, 20 unless set, and the total row count, and derives
 * the page count from them.
 */
using System.Windows.Forms;

namespace GALLALIA.Common
{
    /// <summary>
    /// 分页控件
    /// </summary>
    public class WinFormPager : UserControl
    {
        private int pageSize = 20;

        /// <summary>
        /// 每页行数
        /// </summary>
        public int PageSize
        {
            get { return pageSize; }
            set { pageSize = value; }
        }

        /// <summary>
        /// 总行数
        /// </summary>
        public int RecordCount { get; set; }

        /// <summary>
        /// 总页数
        /// </summary>
        public int PageCount
        {
            // Rounds up: 5 rows at 2 a page gives (5 + 2 − 1) / 2 = 3; a PageSize of 0 throws
            // DivideByZeroException.
            get { return (RecordCount + PageSize - 1) / PageSize; }
        }
    }
}
