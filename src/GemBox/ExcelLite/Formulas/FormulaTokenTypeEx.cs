namespace GemBox.ExcelLite.Formulas
{
    /// <summary>
    /// The type of a formula token, built from a <see cref="FormulaTokenType"/>.
    /// </summary>
    class FormulaTokenTypeEx
    {
        private FormulaTokenType type;

        public FormulaTokenTypeEx(FormulaTokenType type)
        {
            this.type = type;
        }
    }
}
