using System;
using Microsoft.Win32;
using PhoenixDLL.Class;
using Utils.Misc;
using Xunit;

namespace Phoenix.Tests.PhoenixDLL
{
    [Collection("Database")]
    public class OptionsTests
    {
        /// <summary>
        /// Runs _Start in a new application domain (RegistryManager as a new program finds it) on a
        /// registry without the Phoenix key, and returns the key's values there
        /// </summary>
        static string[] OnANewMachine(CrossAppDomainDelegate _Start)
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Phoenix", false);
            AppDomain lDomain = AppDomain.CreateDomain("Nouvelle machine", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                lDomain.DoCallBack(_Start);
                lDomain.DoCallBack(ReadKey);
                return (string[])lDomain.GetData("Phoenix");
            }
            finally
            {
                AppDomain.Unload(lDomain);
            }
        }

        static void ReadKey()
        {
            // The path as RegistryManager spells it: Mono keeps one cache of values for each spelling
            RegistryKey lKey = Registry.CurrentUser.OpenSubKey(@"Software\Phoenix\");
            AppDomain.CurrentDomain.SetData("Phoenix", new[] { (string)lKey.GetValue("Options"), (string)lKey.GetValue("DataBase"), (string)lKey.GetValue("Path") });
        }

        static void FirstStart()
        {
            Options.Instance.Load();
        }

        [Fact]
        public void RegistryManager_OnANewMachineSetsItsKeys()
        {
            foreach (CrossAppDomainDelegate lStart in new CrossAppDomainDelegate[] { FirstStart, RegistryManager.ProcessRegistry })
            {
                string[] lKeys = OnANewMachine(lStart);
                Assert.Equal(ApplicationPath.CommandPath + "\\Options.srz", lKeys[0]);
                Assert.EndsWith("Phoenix.mdb", lKeys[1]);
                Assert.Equal(ApplicationPath.CommandPath, lKeys[2]);
            }
        }
    }
}
