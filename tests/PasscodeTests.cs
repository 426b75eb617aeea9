using System;
using System.IO;
using SecureCalcAndroid.Classes;
using Xunit;

namespace SecureCalcAndroid.Tests
{
    public class PasscodeTests
    {
        [Fact]
        public void ThePasscodeWrapsTheMediaKeyAndOnlyThatPasscodeUnwrapsIt()
        {
            lock (typeof(StandIn.Host))
            {
                StandIn.Host.DeviceRoot = Path.Combine(Path.GetTempPath(), "securecalc-" + Guid.NewGuid().ToString("N"));
                HomePageActivity.instance = new HomePageActivity();
                var ed = new ClsEncryptionDecryption();
                clsGeneralOperation.encryptionKey = "Qw3#rTy7Ui9oP_a$";

                Assert.True(ed.EncryptPassword("4321"));
                Assert.NotEqual("Qw3#rTy7Ui9oP_a$", AppPrefrences.EncryptedPassword);
                clsGeneralOperation.encryptionKey = string.Empty;

                Assert.False(ed.DecryptPassword("1234"));
                Assert.Equal(string.Empty, clsGeneralOperation.encryptionKey);
                Assert.True(ed.DecryptPassword("4321"));
                Assert.Equal("Qw3#rTy7Ui9oP_a$", clsGeneralOperation.encryptionKey);
                if (Directory.Exists(StandIn.Host.DeviceRoot)) Directory.Delete(StandIn.Host.DeviceRoot, true);
            }
        }
    }
}
