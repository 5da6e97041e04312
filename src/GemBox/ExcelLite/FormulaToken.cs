using System;
using GemBox.ExcelLite.Formulas;

namespace GemBox.ExcelLite
{
    /// <summary>
    /// Represents a token of a formula in an Excel file that is stored as specific tokens in a sequence. 
    /// </summary>
    abstract class FormulaToken
    {
        private int size;
        private FormulaTokenCode token;
        private FormulaTokenTypeEx type;

        /// <summary>
        /// Tokens built with this overload get FormulaTokenType.Empty.
        /// </summary>
        public FormulaToken(FormulaTokenCode code, int size) : this(code, size, FormulaTokenType.Empty) 
        {
        }

        public FormulaToken(FormulaTokenCode code, int size, FormulaTokenType type)
        {
            this.token = code;
            this.size = size;
            this.type = new FormulaTokenTypeEx(type);
        }

        #region Public methods and properties

        /// <summary>
        ///  When overridden in derived class, converts <see cref="FormulaToken"/> to <see cref="Byte"/> array.
        /// </summary>
        /// <returns></returns>
        public virtual byte[] ConvertToBytes()
        {
            // The array length comes from the virtual Size, so overrides decide the length. Size
            // must be at least 1 for the code byte at index 0.
            byte[] result = new byte[this.Size];
            // Only the code byte is written. Tokens that carry operands must override this to fill
            // the remaining bytes.
            result[0] = (byte)this.Token;
            return result;
        }
        
        /// <summary>
        /// Initializes <see cref="FormulaToken"/> from specified data.
        /// </summary>
        /// <param name="data"></param>
        public virtual void DelayInitialize(object[] data) { }

        /// <summary>
        /// Initializes <see cref="FormulaToken"/> by reading from specified <see cref="Byte"/> array.
        /// </summary>
        /// <param name="rpnBytes"></param>
        /// <param name="startIndex"></param>
        public virtual void Read(byte[] rpnBytes, int startIndex) { }

        /// <summary>
        /// Returns string representation of a <see cref="FormulaToken"/>.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Empty;
        }

        /// <summary>
        /// Gets the byte code of <see cref="FormulaTokenCode"/>.
        /// </summary>
        /// <value></value>
        public byte Code
        {
            get
            {
                // The enum value is cast to byte, so token codes must fit in 0 to 255.
                return (byte)this.Token;
            }
        }

        /// <summary>
        /// Gets the size of <see cref="FormulaToken"/> in bytes.
        /// </summary>
        /// <value></value>
        public virtual int Size
        {
            get
            {
                // Derived tokens with variable-length data override this. Otherwise the size given
                // to the constructor is used.
                return this.size;
            }
        }

        /// <summary>
        /// Gets <see cref="FormulaToken"/> code.
        /// </summary>
        /// <value></value>
        protected FormulaTokenCode Token
        {
            get
            {
                return this.token;
            }
        }
        /// <summary>
        /// Gets <see cref="FormulaTokenType"/> of <see cref="FormulaToken"/>.
        /// </summary>
        /// <value></value>
        public FormulaTokenTypeEx Type
        {
            get
            {
                return this.type;
            }
        }

        #endregion

    }
}
