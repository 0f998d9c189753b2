/*
 * Exercises the static lookups of PinYin4HanZi, sync and async, against the embedded table; xUnit
 * builds a new instance of this class for each test and calls Dispose after it, so every test runs
 * with one PinYin4HanZi alive and releases it when done.
 */
using System.Threading.Tasks;
using Xunit;

namespace PY2HZ.Tests
{
    /// <summary>
    /// 通过 PinYin4HanZi 和嵌入的真表; 表是静态字段, 故所有构造和释放都在这一个类中
    /// </summary>
    public class PinYin4HanZiTests : System.IDisposable
    {
        private readonly PinYin4HanZi table = new PinYin4HanZi();

        /// <summary>
        /// Runs after each test; after the dispose test it is a second Dispose of the same
        /// instance.
        /// </summary>
        public void Dispose()
        {
            table.Dispose();
        }

        [Fact]
        public void LoadsTheEmbeddedTable()
        {
            Assert.Equal(new[] { "zhōng", "zhòng" }, PinYin4HanZi.GetPinYinWithYinBiao("中"));
        }

        [Fact]
        public async Task GetHanZi()
        {
            Assert.Contains("中", PinYin4HanZi.GetHanZi("zhong"));
            Assert.Contains("中", await PinYin4HanZi.GetHanZiAsync("zhong"));
        }

        [Fact]
        public async Task GetPinYinDataFromPinYin()
        {
            Assert.Contains(PinYin4HanZi.GetPinYinDataFromPinYin("zhong"), d => d.unicode == "4E2D");
            Assert.Contains(await PinYin4HanZi.GetPinYinDataFromPinYinAsync("zhong"), d => d.unicode == "4E2D");
        }

        [Fact]
        public async Task GetPinYinDataFromHanZi()
        {
            Assert.Contains("háng", PinYin4HanZi.GetPinYinDataFromHanZi("行").pinYin_YinDiao);
            Assert.Contains("háng", (await PinYin4HanZi.GetPinYinDataFromHanZiAsync("行")).pinYin_YinDiao);
        }

        [Fact]
        public async Task GetPinYinDataFromUnicode()
        {
            Assert.Equal("行", PinYin4HanZi.GetPinYinDataFromUnicode("884C").hanZi);
            Assert.Equal("行", (await PinYin4HanZi.GetPinYinDataFromUnicodeAsync("884C")).hanZi);
        }

        [Fact]
        public async Task GetPinYin()
        {
            // Plain readings come back in table order, with ü written as v.
            Assert.Equal(new[] { "lv", "lu" }, PinYin4HanZi.GetPinYin("绿"));
            Assert.Equal(new[] { "lv", "lu" }, await PinYin4HanZi.GetPinYinAsync("绿"));
        }

        [Fact]
        public async Task GetPinYinWithYinBiao()
        {
            Assert.Equal(new[] { "lǜ", "lù" }, await PinYin4HanZi.GetPinYinWithYinBiaoAsync("绿"));
        }

        [Fact]
        public async Task GetUnicode()
        {
            Assert.Equal("4E2D", PinYin4HanZi.GetUnicode("中"));
            Assert.Equal("4E2D", await PinYin4HanZi.GetUnicodeAsync("中"));
        }

        [Fact]
        public void DisposeReleasesWithTheLastInstanceThenANewOneAnswersAgain()
        {
            // Disposing this second instance leaves the table loaded because the test's own
            // instance is still alive, and disposing it twice must not release that other share.
            PinYin4HanZi other = new PinYin4HanZi();
            other.Dispose();
            other.Dispose();
            Assert.Equal("4E2D", PinYin4HanZi.GetUnicode("中"));
            table.Dispose();
            // Disposing the last live instance drops the static table, so a lookup then throws
            // NullReferenceException; a new instance loads it again.
            Assert.Throws<System.NullReferenceException>(() => PinYin4HanZi.GetUnicode("中"));
            using (new PinYin4HanZi())
                Assert.Equal("4E2D", PinYin4HanZi.GetUnicode("中"));
        }
    }
}
