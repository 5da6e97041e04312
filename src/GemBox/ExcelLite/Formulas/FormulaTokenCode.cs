namespace GemBox.ExcelLite.Formulas
{
    /// <summary>
    /// The byte code of a formula token.
    /// </summary>
    enum FormulaTokenCode : byte
    {
    }
}
