using System;
using System.IO;
using Xunit;
using ZalsaTia.App.Share;

namespace ZalsaTia.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void DataFolderFollowsXdg()
        {
            string folder = TestEnv.NewDataFolder();
            Assert.Equal(folder, Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
            SharedObjects so = new SharedObjects();
            so.Dispose();
            Assert.True(File.Exists(Path.Combine(folder, "config.xml")));
            folder = TestEnv.NewDataFolder();
            Assert.Equal(folder, Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
        }
    }
}
