/*
 * Pins the exact output of SecurityHelper's hashes for one input and checks that DES text decrypts
 * with its own key only.
 */
using GALLALIA.Common;
using Xunit;

namespace GALLALIA.Tests
{
    public class SecurityHelperTests
    {
        [Fact]
        public void HashesOfAbc()
        {
            // Hash gives Base64 text, while MD5 and SHA1 give lower-case hex.
            Assert.Equal("qZk+NkcGgWq6PiVxeFDCbJzQ2J0=", SecurityHelper.Hash("abc"));
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", SecurityHelper.MD5("abc"));
            Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", SecurityHelper.SHA1("abc"));
        }

        [Fact]
        public void DesRoundTripAndWrongKey()
        {
            string secret = SecurityHelper.DesEncrypt("仓库 admin 123", "key1");
            Assert.Equal("仓库 admin 123", SecurityHelper.DesDecrypt(secret, "key1"));
            // A wrong key gives this fixed warning text instead of an exception.
            Assert.Equal("警告:解密出错，请确认密钥是否正确！", SecurityHelper.DesDecrypt(secret, "other"));
        }
    }
}
