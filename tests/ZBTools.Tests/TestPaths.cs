using System;
using System.IO;

namespace ZBTools.Tests
{
    internal static class TestPaths
    {
        public static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "zbtests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
