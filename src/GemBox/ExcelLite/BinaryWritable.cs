using System.IO;

namespace GemBox.ExcelLite
{
    /// <summary>
    /// Represents abstract binary writable object.
    /// </summary>
    abstract class BinaryWritable
    {
        /// <summary>
        /// Writes the object into the specified <see cref="BinaryWriter"/>.
        /// </summary>
        /// <param name="bw"></param>
        public abstract void Write(BinaryWriter bw);

        /// <summary>
        /// Gets the size of the object in bytes.
        /// </summary>
        /// <value>The size.</value>
        public abstract int Size { get; }
    }
}
