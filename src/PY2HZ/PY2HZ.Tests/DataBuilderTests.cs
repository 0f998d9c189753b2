/*
 * Runs the built DataBuilder as a child process on a small temporary map file and compares its
 * output, decoded to JSON, with the expected records.
 */
using MessagePack;
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace PY2HZ.Tests
{
    public class DataBuilderTests
    {
        [Fact]
        public void BuildsOneRecordALineInOrder_PlainReadingsWithoutToneMarks()
        {
            var source = Path.GetTempFileName();
            var target = Path.GetTempFileName();
            // The entries cover ü becoming v, a code point beyond the BMP, and two readings that
            // both reduce to zhong, which is kept once.
            File.WriteAllText(source, "var PinyinDict = map[int]string{\n\t0x7EFF: \"lǜ,lù\",\n\t0x30EDD: \"biáng\",\n\t0x4E2D: \"zhōng,zhòng\",\n}\n");
            using (var builder = Process.Start("dotnet", new[] { Path.Combine(AppContext.BaseDirectory, "PY2HZ.DataBuilder.dll"), source, target }))
                builder.WaitForExit();
            Assert.Equal("[[[\"7EFF\",[\"lv\",\"lu\"],[\"lǜ\",\"lù\"],\"绿\"],[\"30EDD\",[\"biang\"],[\"biáng\"],\"\U00030EDD\"],[\"4E2D\",[\"zhong\"],[\"zhōng\",\"zhòng\"],\"中\"]]]",
                MessagePackSerializer.ConvertToJson(File.ReadAllBytes(target), MessagePackSerializerOptions.Standard.WithCompression(MessagePackCompression.Lz4BlockArray)));
        }
    }
}
