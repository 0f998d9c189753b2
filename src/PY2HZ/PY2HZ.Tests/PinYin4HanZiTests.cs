using Xunit;

namespace PY2HZ.Tests
{
    /// <summary>
    /// 通过 PinYin4HanZi 和嵌入的真表; 表是静态字段, 故所有构造和释放都在这一个类中
    /// </summary>
    public class PinYin4HanZiTests
    {
        public PinYin4HanZiTests()
        {
            new PinYin4HanZi();
        }

        [Fact]
        public void LoadsTheEmbeddedTable()
        {
            Assert.Equal(new[] { "zhōng", "zhòng" }, PinYin4HanZi.GetPinYinWithYinBiao("中"));
        }
    }
}
