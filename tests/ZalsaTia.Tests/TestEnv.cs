using System;
using System.IO;
using Xunit;

// The program keeps its state in process-wide places (LocalApplicationData, environment
// variables, static fields), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZalsaTia.Tests
{
    /// <summary>
    /// Points LocalApplicationData (XDG_DATA_HOME under Mono) at a fresh temp folder, so the
    /// tests never touch a user's files.
    /// </summary>
    static class TestEnv
    {
        public static string NewDataFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "zalsatia-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
            // No test reaches the vendor's hosts: ping and server go to a closed loopback port.
            Properties.Settings.Default["ServerHost"] = "127.0.0.1";
            Properties.Settings.Default["ServerPort"] = 1;
            Properties.Settings.Default["PingHost"] = "127.0.0.1";
            return folder;
        }
    }
}
