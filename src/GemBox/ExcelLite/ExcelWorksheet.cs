namespace GemBox.ExcelLite
{
    /// <summary>
    /// Represents a worksheet, the parent of its ranges.
    /// </summary>
    public class ExcelWorksheet
    {
    }
}
