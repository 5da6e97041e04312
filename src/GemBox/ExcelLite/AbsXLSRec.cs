using System.IO;

namespace GemBox.ExcelLite
{
    /// <summary>
    /// Represents one BIFF record of an XLS stream: a 2-byte code, a 2-byte body length and the body.
    /// </summary>
    class AbsXLSRec : BinaryWritable
    {
        private ushort code;
        private byte[] body;
        private int address;

        private AbsXLSRec(ushort code, byte[] body)
        {
            this.code = code;
            this.body = body;
        }

        /// <summary>
        /// Reads the next record from <see cref="BinaryReader"/>; returns <b>null</b> on the zero padding after the last record.
        /// </summary>
        /// <param name="br"></param>
        /// <param name="previous">The record read before this one.</param>
        /// <returns></returns>
        public static AbsXLSRec Read(BinaryReader br, AbsXLSRec previous)
        {
            ushort code = br.ReadUInt16();
            if (code == 0) { return null; }
            ushort length = br.ReadUInt16();
            return new AbsXLSRec(code, br.ReadBytes(length));
        }

        /// <summary>
        /// Writes the record into the specified <see cref="BinaryWriter"/>.
        /// </summary>
        /// <param name="bw"></param>
        public override void Write(BinaryWriter bw)
        {
            bw.Write(this.code);
            bw.Write((ushort)this.body.Length);
            bw.Write(this.body);
        }

        /// <summary>
        /// Gets the size of the record in bytes.
        /// </summary>
        public override int Size
        {
            get
            {
                return 4 + this.body.Length;
            }
        }

        /// <summary>
        /// Gets or sets the offset of the record in the stream.
        /// </summary>
        public int Address
        {
            get
            {
                return this.address;
            }
            set
            {
                this.address = value;
            }
        }
    }
}
