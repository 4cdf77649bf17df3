/*
 * Pins down EncryptionUtility: Encrypt gives Base64 text that differs from its input, is the same
 * on every call for the same input, and Decrypt turns it back. Null round-trips to null, and an
 * empty string passes through both ways unchanged.
 */
using System;
using BelmeRa.Model;
using Xunit;

namespace BelmeRa.Tests.Model
{
    public class EncryptionUtilityTests
    {
        [Fact]
        public void EncryptRoundTripsThroughBase64()
        {
            string vCipher = EncryptionUtility.Encrypt("Secret#1");

            Assert.NotEqual("Secret#1", vCipher);
            Assert.NotEmpty(Convert.FromBase64String(vCipher));
            Assert.Equal(vCipher, EncryptionUtility.Encrypt("Secret#1"));
            Assert.Equal("Secret#1", EncryptionUtility.Decrypt(vCipher));
        }

        [Fact]
        public void UnsetPasswordsPassThrough()
        {
            Assert.Null(EncryptionUtility.Decrypt(EncryptionUtility.Encrypt(null)));
            Assert.Equal("", EncryptionUtility.Encrypt(""));
            Assert.Equal("", EncryptionUtility.Decrypt(""));
        }
    }
}
