namespace GemBox.ExcelLite
{
    /// <summary>
    /// Specifies the line style of a cell border.
    /// </summary>
    public enum LineStyle
    {
    }
}
