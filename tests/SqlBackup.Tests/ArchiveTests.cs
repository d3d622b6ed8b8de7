/*
 * Checks the LZMA helpers three ways: a file round trip whose output the 7z tool must also accept,
 * string round trips through Base64 text, and the exceptions for input that is too short or
 * truncated.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;
using Lzma = Velvolio.Cloud.SevenZip.SevenZip;

namespace SqlBackup.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection run one after another rather than in parallel.
    /// </summary>
    [Collection("serial")]
    public class ArchiveTests
    {
        internal static int SevenZip(string args)
        {
            using (var p = Process.Start(new ProcessStartInfo("7z", args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                // Stdout is drained before WaitForExit so that a 7z run with a lot of output
                // cannot block on a full pipe and hang the wait; only the exit code reaches the
                // caller.
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        [Fact]
        public void LzmaRoundTripsAndRejectsShortOrBrokenInput()
        {
            var dir = TestEnv.NewFolder();
            var data = new byte[100000];
            new Random(1).NextBytes(data);
            // The input is 100000 random bytes followed by 50000 zeros, so the encoder gets both
            // incompressible and highly repetitive data in one file.
            File.WriteAllBytes(Path.Combine(dir, "in.bin"), data.Concat(new byte[50000]).ToArray());
            Lzma.CompressFileLZMA(Path.Combine(dir, "in.bin"), Path.Combine(dir, "in.lzma"));
            Lzma.DecompressFileLZMA(Path.Combine(dir, "in.lzma"), Path.Combine(dir, "out.bin"));
            Assert.Equal(File.ReadAllBytes(Path.Combine(dir, "in.bin")), File.ReadAllBytes(Path.Combine(dir, "out.bin")));
            // 7z t tests the archive and exits with 0 when it finds no error, so the .lzma output
            // must also be readable by a standard tool.
            Assert.Equal(0, SevenZip("t " + Path.Combine(dir, "in.lzma")));

            foreach (var text in new[] { "", "Grüße, hello hello hello" })
                Assert.Equal(text, Lzma.DecompressStringLZMA(Lzma.CompressStringLZMA(text)));
            // "AAAA" decodes to only three bytes, which is fewer than the decoder needs before any
            // data.
            Assert.Equal("input .lzma is too short", Assert.Throws<Exception>(() => Lzma.DecompressStringLZMA("AAAA")).Message);
            var cut = Convert.FromBase64String(Lzma.CompressStringLZMA("hello hello hello hello"));
            // Dropping the last four bytes of a valid stream must make the decoder throw "Data
            // Error" rather than return partial text.
            Assert.Equal("Data Error", Assert.ThrowsAny<Exception>(() => Lzma.DecompressStringLZMA(Convert.ToBase64String(cut.Take(cut.Length - 4).ToArray()))).Message);
        }
    }
}
