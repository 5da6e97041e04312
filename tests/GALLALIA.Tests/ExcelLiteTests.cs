/*
 * Reads three BIFF records from bytes followed by zero padding, checks the offsets given to them
 * and that writing them back gives the same bytes.
 */
using System.IO;
using GemBox.ExcelLite;
using Xunit;

namespace GALLALIA.Tests
{
    public class ExcelLiteTests
    {
        [Fact]
        public void RecordsReadAddressedAndWrittenBack()
        {
            byte[] records = { 0x09, 0x08, 0x04, 0x00, 0x00, 0x06, 0x05, 0x00, 0x42, 0x00, 0x02, 0x00, 0xE4, 0x04, 0x0A, 0x00, 0x00, 0x00 };
            // The six zero bytes after the records stand for the padding on which AbsXLSRec.Read
            // returns null, and the written output ends without them.
            byte[] stream = new byte[records.Length + 6];
            records.CopyTo(stream, 0);

            AbsXLSRecords list = new AbsXLSRecords();
            list.Read(new BinaryReader(new MemoryStream(stream)));
            list.SetRecordAddresses();
            // Each address is the sum of the sizes before it, a size being 4 plus the body length.
            Assert.Equal(new[] { 0, 8, 14 }, new[] { list[0].Address, list[1].Address, list[2].Address });

            MemoryStream output = new MemoryStream();
            list.Write(new BinaryWriter(output));
            Assert.Equal(records, output.ToArray());
        }
    }
}
