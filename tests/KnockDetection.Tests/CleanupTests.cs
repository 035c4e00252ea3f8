using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace KnockDetection.Tests
{
    public class CleanupTests
    {
        [Fact]
        public void DeletesEveryDllWithoutSkglInItsName()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Cleanup.exe"), Path.Combine(dir, "Cleanup.exe"));
            foreach (var name in new[] { "a.dll", "SKGL.dll", "libSKGL2.dll", "skgl.dll", "notes.txt" })
                File.WriteAllText(Path.Combine(dir, name), "");

            var start = new ProcessStartInfo("mono", "Cleanup.exe") { WorkingDirectory = dir, UseShellExecute = false };
            using (var run = Process.Start(start)) run.WaitForExit();

            var left = Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n, System.StringComparer.Ordinal);
            Assert.Equal(new[] { "Cleanup.exe", "SKGL.dll", "libSKGL2.dll", "notes.txt" }, left);
            Directory.Delete(dir, true);
        }
    }
}
