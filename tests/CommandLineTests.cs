/*
 * Checks the start-up command line from two sides: CommandLineParser fills Options while its
 * messages are caught in a StringWriter, and then a main form is built from the parsed Options to
 * see what it does with the named map file. The last two tests first write a small map with
 * FormMain.SaveToBinaryFile, then read back EditEnvironment's map or the exported file.
 */
using System;
using System.Drawing;
using System.IO;
using CommandLine;
using Xunit;

namespace MapEditor.Tests
{
    /// <summary>
    /// The start's command line: Options parsed as Program.Main parses them, and what FormMain_Load
    /// does with them.
    /// </summary>
    public class CommandLineTests
    {
        /// <summary>
        /// Each call gets a new Options, so no value carries over between parses; help and error
        /// text goes to err, and the parser's own result is returned.
        /// </summary>
        static bool Parse(string[] args, out Options options, out string output)
        {
            StringWriter err = new StringWriter();
            options = new Options();
            bool ok = new CommandLineParser(new CommandLineParserSettings(err)).ParseArguments(args, options);
            output = err.ToString();
            return ok;
        }

        [Fact]
        public void AcceptsShortLongAndSpacedForms()
        {
            Options o;
            string output;
            // Covers the "=" form and the value given as the next argument, for both short and
            // long names; the one argument with no switch becomes FirstLoadFile.
            Assert.True(Parse(new[] { "-w=20", "--height", "30", "--name=a.amap", "-e", "b.fmf", "-a=exportnow", "map.amap" }, out o, out output));
            Assert.Equal(20, o.ResizeWidth);
            Assert.Equal(30, o.ResizeHeight);
            Assert.Equal("a.amap", o.ChangeFileName);
            Assert.Equal("b.fmf", o.ChangeExportName);
            Assert.Equal("exportnow", o.ActionString);
            Assert.Equal(new[] { "map.amap" }, o.FirstLoadFile);
            Assert.Equal("", output);

            // With no arguments parsing still succeeds, leaving ResizeWidth at -1 and no file to
            // load.
            Assert.True(Parse(new string[0], out o, out output));
            Assert.Equal(-1, o.ResizeWidth);
            Assert.Empty(o.FirstLoadFile);
        }

        [Fact]
        public void HelpShowsTheUsageWithoutAnError()
        {
            Options o;
            string output;
            // Help counts as a failed parse, yet its text carries no error line.
            Assert.False(Parse(new[] { "--help" }, out o, out output));
            Assert.Contains("Usage: MapEditor", output);
            Assert.Contains("--width", output);
            Assert.Contains("指定幅に読み込んだマップをリサイズ。", output);
            Assert.DoesNotContain("エラー", output);
        }

        [Theory]
        [InlineData("-w=abc")]
        [InlineData("--unknown")]
        [InlineData("one.amap", "two.amap")]
        [InlineData("-w")]
        public void BadInputShowsTheUsageWithTheError(params string[] args)
        {
            Options o;
            string output;
            // Each case fails: a bad number, an unknown switch, a second loose file or a switch
            // with no value.
            Assert.False(Parse(args, out o, out output));
            Assert.Contains("エラー: ", output);
            Assert.Contains("Usage: MapEditor", output);
        }

        [Fact]
        public void FileOnTheCommandLineOpensResizedAndRenamed()
        {
            string path = UI.Temp("cmdline.amap");
            FormMain.SaveToBinaryFile(new Map(new Size(12, 8), new Size(16, 16)), path);
            Options o;
            string output;
            // Only the width is given, so the 12 by 8 map comes out 20 by 8, its layer too.
            Assert.True(Parse(new[] { path, "-w=20", "-n=renamed.amap", "-e=out.fmf" }, out o, out output));
            FormMain f = UI.NewMain(o);
            try
            {
                Assert.Equal(new Size(20, 8), EditEnvironment.map.MapSize);
                Assert.Equal(new Size(20, 8), EditEnvironment.map[0].Size);
                Assert.Equal("renamed.amap", EditEnvironment.map.FileName);
                Assert.Equal("out.fmf", EditEnvironment.map.Exportpath);
            }
            finally
            {
                UI.CloseMain(f);
            }
        }

        [Fact]
        public void ExportNowWritesTheVmfAndCloses()
        {
            string path = UI.Temp("now.amap");
            string export = UI.Temp("now.fmf");
            FormMain.SaveToBinaryFile(new Map(new Size(3, 2), new Size(16, 16)), path);
            Options o;
            string output;
            Assert.True(Parse(new[] { path, "-e", export, "-a", "exportnow" }, out o, out output));
            FormMain f = UI.NewMain(o);
            // The exportnow action leaves the form closed or hidden by the time NewMain returns.
            Assert.True(f.IsDisposed || !f.Visible);
            byte[] b = File.ReadAllBytes(export);
            // Works out to 4 + 1 + 20 + 12 = 37 bytes; the 3 * 2 factor is the saved map's width
            // by height.
            Assert.Equal(4 + 1 + 4 * 5 + 3 * 2 * 2, b.Length);
            Assert.Equal((byte)'V', b[0]);
        }
    }
}
