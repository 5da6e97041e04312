namespace GemBox.ExcelLite.Formulas
{
    /// <summary>
    /// The type of a formula token.
    /// </summary>
    enum FormulaTokenType
    {
        Empty
    }
}
