using System.IO;
using System.Collections;

namespace GemBox.ExcelLite
{
    /// <summary>
    /// Represents a collection of <see cref="AbsXLSRec"/>records in an XLS file.
    /// </summary>
    class AbsXLSRecords : IEnumerable
    {
        /// <summary>
        /// Records in the order they were added or read. Write and SetRecordAddresses follow this
        /// order.
        /// </summary>
        private ArrayList records;

        #region Constructor

        /// <summary>
        /// Initializes new instance of AbsXLSRecords class.
        /// </summary>
        public AbsXLSRecords()
        {
            this.records = new ArrayList();
        }

        #endregion

        #region Public methods

        /// <summary>
        ///  Appends the <see cref="AbsXLSRec"/> to the end of collection.
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public int Add(AbsXLSRec record)
        {
            return this.records.Add(record);
        }

        /// <summary>
        /// Gets the <see cref="IEnumerator"/> that is used to iterate through collection's <see cref="AbsXLSRec"/>'s.
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {
            return this.records.GetEnumerator();
        }

        /// <summary>
        /// Reads addresses and adds all records to the collection.
        /// </summary>
        /// <param name="br"></param>
        public void Read(BinaryReader br)
        {
            AbsXLSRec record = null;
            // Reading stops at the end of the stream, or earlier when AbsXLSRec.Read returns null.
            while (br.PeekChar() != -1)
            {
                // The previous record is passed in, so each record is read in the context of the
                // one before it.
                record = AbsXLSRec.Read(br, record);
                if (record == null) { break; }
                this.Add(record);
            }
        }

        /// <summary>
        /// Calculates an assigns the addresses to <see cref="AbsXLSRec"/>'s of collection. 
        /// </summary>
        public void SetRecordAddresses()
        {
            // Each address is the running byte offset. Sizes 4, 10 and 6 give addresses 0, 4 and
            // 14. Call this after the last Add, before any Address is used.
            int address = 0;
            foreach (AbsXLSRec record in this)
            {
                record.Address = address;
                address += record.Size;
            }
        }

        /// <summary>
        /// Writes collections's <see cref="AbsXLSRec"/>'s to <see cref="BinaryWriter"/>.
        /// </summary>
        /// <param name="bw"></param>
        public void Write(BinaryWriter bw)
        {
            foreach (AbsXLSRec record in this)
            {
                record.Write(bw);
            }
        }

        #endregion

        #region Indexer
        /// <summary>
        /// Gets <see cref="AbsXLSRec"/> at the specified position.
        /// </summary>
        public AbsXLSRec this[int index]
        {
            get
            {
                return (AbsXLSRec)this.records[index];
            }
        }

        #endregion
    }
}
