namespace GemBox.ExcelLite
{
    /// <summary>
    /// Represents the style of a cell or range.
    /// </summary>
    public class CellStyle
    {
        private bool wrapText;

        /// <summary>
        /// Gets or sets whether the text is wrapped in the cell.
        /// </summary>
        public bool WrapText
        {
            get { return this.wrapText; }
            set { this.wrapText = value; }
        }
    }
}
