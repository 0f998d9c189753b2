/*
 * Checks PinYinDatas lookups against a three-character table built in memory, without loading any
 * data file.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace PY2HZ.Tests
{
    /// <summary>
    /// PinYinDatas 的查找规则, 用测试中建的小表
    /// </summary>
    public class PinYinDatasTests
    {
        /// <summary>
        /// 中 gets zhong twice to test the repeat rule and is the only entry with toned readings; 行
        /// has two readings, xing then hang.
        /// </summary>
        private static PinYinDatas Table()
        {
            var zhong = new PinYinData { unicode = "4E2D", hanZi = "中", pinYin_YinDiao = new List<string> { "zhōng", "zhòng" } };
            zhong.AddPinYin("zhong");
            zhong.AddPinYin("zhong");
            var hang = new PinYinData { unicode = "884C", hanZi = "行" };
            hang.AddPinYin("xing");
            hang.AddPinYin("hang");
            var chong = new PinYinData { unicode = "51B2", hanZi = "冲" };
            chong.AddPinYin("chong");
            var datas = new PinYinDatas();
            datas.pinYinDatas.AddRange(new[] { zhong, hang, chong });
            return datas;
        }

        [Fact]
        public void PinYinMatchesWhenContainedInAReading_OnceACharacter_InTableOrder()
        {
            var datas = Table();
            // A pinyin matches when it is a substring of a reading: hong is in zhong and chong but
            // not in xing or hang.
            Assert.Equal(new[] { "中", "冲" }, datas.GetHanZi("hong"));
            // ng occurs in both readings of 行, yet each character is listed once, in table order.
            Assert.Equal(new[] { "中", "行", "冲" }, datas.GetHanZi("ng"));
            Assert.Equal(new[] { "4E2D", "51B2" }, Array.ConvertAll(datas.GetPinYinDataFromPinYin("hong"), d => d.unicode));
        }

        [Fact]
        public void AddPinYinIgnoresARepeat()
        {
            Assert.Equal(new[] { "zhong" }, Table().GetPinYin("中"));
        }

        [Fact]
        public void UnknownCharacterOrCodeGivesNullOrEmpty()
        {
            var datas = Table();
            Assert.Null(datas.GetPinYinDataFromHanZi("好"));
            Assert.Null(datas.GetPinYinDataFromUnicode("597D"));
            // An unknown character gives null data, an empty code string and empty reading arrays
            // rather than throwing.
            Assert.Equal("", datas.GetUnicode("好"));
            Assert.Empty(datas.GetPinYin("好"));
            Assert.Empty(datas.GetPinYinWithYinBiao("好"));
        }

        [Fact]
        public void ASecondCallDoesNotKeepTheFirstCallsResults()
        {
            var datas = Table();
            // After ong has matched 中 and 冲, xing must still give only 行.
            datas.GetHanZi("ong");
            Assert.Equal(new[] { "行" }, datas.GetHanZi("xing"));
            datas.GetPinYinDataFromPinYin("ong");
            Assert.Single(datas.GetPinYinDataFromPinYin("hang"));
            datas.GetPinYin("行");
            Assert.Equal(new[] { "zhōng", "zhòng" }, datas.GetPinYinWithYinBiao("中"));
        }
    }
}
