/*
 * Runs the program's private static GetUuid by reflection against a fake product_uuid file written
 * to a fresh temp folder, checking that the result is trimmed and upper-cased, or empty when the
 * file holds no UUID.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace TormeRel.Tests
{
    public class GetUuidTests
    {
        private static string GetUuid(string productUuid)
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "product_uuid"), productUuid);
            Environment.SetEnvironmentVariable("DMI_ID_DIR", dir);
            var method = Type.GetType("TormeRel.Program, TormeRel").GetMethod("GetUuid", BindingFlags.NonPublic | BindingFlags.Static);
            return (string)method.Invoke(null, null);
        }

        [Fact]
        public void ReadsTrimmedUpperCaseUuid()
        {
            Assert.Equal("4C4C4544-0042-3510-8051-B4C04F4E4A31", GetUuid(" 4c4c4544-0042-3510-8051-b4c04f4e4a31\n"));
        }

        [Fact]
        public void RejectsValueThatIsNoUuid()
        {
            // Text without the UUID shape should yield an empty string.
            Assert.Equal("", GetUuid("Not Settable"));
        }
    }
}
