using System;
using System.Drawing;

namespace GemBox.ExcelLite
{
	/// <summary>
	/// Represents the base class of all ranges in the model.
	/// </summary>
	public abstract class AbstractRange
	{
        /// <summary>
        /// Sets the cell borders.
        /// </summary>
        /// <param name="multipleBorders">A collection specifying the borders of the cell.</param>
        /// <param name="lineColor">A <see cref="Color"/> that determines the color of the cell border.</param>
        /// <param name="lineStyle">One of the <see cref="LineStyle"/> values that is applied to the range cell borders.</param>
        public abstract void SetBorders(MultipleBorders multipleBorders, Color lineColor, LineStyle lineStyle);

        /// <summary>
        /// Gets or sets the formula of the range.
        /// </summary>
        /// <value>The formula of the range.</value>
        public abstract string Formula { get;set;}
        /// <summary>
        /// Gets or sets the style of the range. Use this property for setting multiple attributes of the range at a time. Example: <code>cell.Style.</code>
        /// </summary>
        /// <value>The <see cref="CellStyle"/>. of the range.</value>
        public abstract CellStyle Style { get; set;}
        /// <summary>
        /// Gets or sets the value of the range.
        /// </summary>
        /// <value>The value of the range.</value>
        public abstract object Value { get; set; }

		/// <summary>
		/// A string containing '\n' switches WrapText on so its lines show separately. Other values
		/// leave the style alone, and wrapping is never switched off here.
		/// </summary>
		internal void CheckMultiline(object val)
		{
			string strVal = val as string;
			if (strVal != null && strVal.IndexOf('\n') != -1)
			{
				this.Style.WrapText = true;
			}
		}

        /// <summary>
        /// Gets a value indicating whether the default <see cref="CellStyle"/> is applied to the range.
        /// </summary>
        /// <value>
        /// 	<b>true</b> if default <see cref="CellStyle"/> is applied to the range; otherwise, <b>false</b>.
        /// </value>
        public abstract bool IsStyleDefault { get;}

		/// <summary>
		/// Set once by the constructor. There is no setter, so a range stays tied to one worksheet.
		/// </summary>
		private ExcelWorksheet parent;
		internal ExcelWorksheet Parent
		{
			get { return this.parent; }
		}

		/// <summary>
		/// Hidden from editor completion. Ranges are created through derived types.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected AbstractRange(ExcelWorksheet parent)
		{
			this.parent = parent;
		}
	}
}
