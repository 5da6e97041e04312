using System;

namespace GemBox.ExcelLite
{
    /// <summary>
    /// Specifies the borders of a cell.
    /// </summary>
    [Flags]
    public enum MultipleBorders
    {
    }
}
