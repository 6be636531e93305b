/*
 * Round-trip and key-length tests for DesUtils' DES text encryption.
 */
using RalvoNo.utils;
using Xunit;

namespace RalvoNo.Tests
{
    public class DesUtilsTests
    {
        [Fact]
        public void EncryptThenDecryptWithDesKeyGivesTheText()
        {
            // Non-ASCII text comes back whatever the platform's default encoding is (LANG=C included).
            string secret = DesUtils.ToDESEncrypt("纳税人识别号=91340100", DesUtils.DES_KEY);
            Assert.NotEqual("纳税人识别号=91340100", secret);
            Assert.Equal("纳税人识别号=91340100", DesUtils.ToDESDecrypt(secret, DesUtils.DES_KEY));
        }

        [Fact]
        public void EncryptWithAKeyNotEightBytesLongFails()
        {
            // DES takes an 8-byte key, so the five-character "short" must raise a
            // CryptographicException; ThrowsAny also accepts subclasses of it.
            Assert.ThrowsAny<System.Security.Cryptography.CryptographicException>(() => DesUtils.ToDESEncrypt("nsrsbh=91340100", "short"));
        }
    }
}
