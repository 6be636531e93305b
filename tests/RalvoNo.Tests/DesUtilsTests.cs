using RalvoNo.utils;
using Xunit;

namespace RalvoNo.Tests
{
    public class DesUtilsTests
    {
        [Fact]
        public void EncryptThenDecryptWithDesKeyGivesTheText()
        {
            string secret = DesUtils.ToDESEncrypt("nsrsbh=91340100", DesUtils.DES_KEY);
            Assert.NotEqual("nsrsbh=91340100", secret);
            Assert.Equal("nsrsbh=91340100", DesUtils.ToDESDecrypt(secret, DesUtils.DES_KEY));
        }
    }
}
