using System.IO;
using PhoenixDLL.Class;
using Utils.Misc;
using Xunit;

namespace Phoenix.Tests.PhoenixDLL
{
    [Collection("Database")]
    public class OptionsTests
    {
        [Fact]
        public void Options_SavedAndReadBack()
        {
            string lPath = TestDatabase.Create();
            Options.Instance.SMTPServer = "smtp.phoenix.test";
            Options.Instance.SMTPPort = 587;
            Options.Instance.Save();
            Assert.True(File.Exists(RegistryManager.Option));

            Options.Instance.SMTPServer = "autre";
            Options.Instance.SMTPPort = 1;
            Options.Instance.Path = "ailleurs.mdb";
            Options.Instance.Load();
            Assert.Equal("smtp.phoenix.test", Options.Instance.SMTPServer);
            Assert.Equal(587, Options.Instance.SMTPPort);
            Assert.Equal(lPath, Options.Instance.Path);
            Assert.True(Options.Instance.IsEventable);
        }

        [Fact]
        public void RegistryManager_SetsItsKeys()
        {
            string lPath = TestDatabase.Create();
            RegistryManager.ProcessRegistry();
            Assert.Equal(ApplicationPath.CommandPath, RegistryManager.Path);
            Assert.Equal(lPath, RegistryManager.DataBase);
            Assert.Equal(ApplicationPath.CommandPath + "\\Options.srz", RegistryManager.Option);
        }
    }
}
