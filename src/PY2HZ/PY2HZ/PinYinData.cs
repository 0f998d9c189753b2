/*
 * Defines the serialized record for one character, holding its Unicode string, plain readings,
 * toned readings and the character itself. It also defines the container whose list holds the
 * whole table. Every lookup is a linear scan of that list. The array-returning lookups first clear
 * a private scratch list, fill it, and return a new array from ToArray, so one call's result is
 * not changed by the next call.
 */
using MessagePack;
using System.Collections.Generic;
using System;
namespace PY2HZ
{
    [Serializable]
    [MessagePackObject]
    public class PinYinData
    {
        /// <summary>
        /// Unicode编码
        /// </summary>
        [Key(0)]
        public string unicode;
        /// <summary>
        /// 拼音
        /// </summary>
        [Key(1)]
        public List<string> pinYin = new List<string>();
        /// <summary>
        /// 拼音-音调
        /// </summary>
        [Key(2)]
        public List<string> pinYin_YinDiao = new List<string>();
        /// <summary>
        /// 汉字
        /// </summary>
        [Key(3)]
        public string hanZi;

        /// <summary>
        /// Appends a reading only if an equal string is not already present, using a linear,
        /// ordinal comparison; pinYin_YinDiao is not touched.
        /// </summary>
        public void AddPinYin(string pinyin)
        {
            foreach (var item in pinYin)
            {
                if (item == pinyin)
                {
                    return;
                }
            }
            pinYin.Add(pinyin);
        }
    }

    [Serializable]
    [MessagePackObject]
    public class PinYinDatas
    {
        /// <summary>
        /// The only serialized member; the private lists below are scratch space rebuilt on each
        /// call.
        /// </summary>
        [Key(0)]
        public List<PinYinData> pinYinDatas = new List<PinYinData>();


        private List<string> hanZi = new List<string>();
        private List<string> pinYin = new List<string>();
        private List<PinYinData> data = new List<PinYinData>();


        /// <summary>
        /// 同步根据输入的拼音获取所有包含此拼音的所有汉字
        /// </summary>
        /// <param name="pinyin">拼音</param>
        public String[] GetHanZi(String pinyin)
        {
            hanZi.Clear();
            foreach (var item in pinYinDatas)
            {
                foreach (var reading in item.pinYin)
                {
                    // Substring match, not equality: the input "an" also matches readings such as
                    // "zhang" or "nian", so short inputs return many characters. The break stops
                    // the same character from being added once per matching reading.
                    if (reading.Contains(pinyin))
                    {
                        hanZi.Add(item.hanZi);
                        break;
                    }
                }
            }
            return hanZi.ToArray();
        }
        /// <summary>
        /// 同步根据拼音获取该拼音对应的所有汉字数据
        /// </summary>
        /// <param name="pinyin">拼音</param>
        public PinYinData[] GetPinYinDataFromPinYin(String pinyin)
        {
            data.Clear();
            foreach (var item in pinYinDatas)
            {
                foreach (var reading in item.pinYin)
                {
                    // Same substring rule and break as GetHanZi, but this collects the whole
                    // record instead of its character.
                    if (reading.Contains(pinyin))
                    {
                        data.Add(item);
                        break;
                    }
                }
            }
            return data.ToArray();
        }
        /// <summary>
        /// 根据汉字获取唯一数据
        /// </summary>
        public PinYinData GetPinYinDataFromHanZi(String hanzi)
        {
            // Returns the first record whose character matches, or null; later records for the
            // same character are not seen.
            foreach (var item in pinYinDatas)
            {
                if (item.hanZi == hanzi)
                {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// 根据Unicode获取
        /// </summary>
        public PinYinData GetPinYinDataFromUnicode(String unicode)
        {
            foreach (var item in pinYinDatas)
            {
                if (item.unicode == unicode)
                {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// 根据汉字获取拼音
        /// </summary>
        public String[] GetPinYin(String hanzi)
        {
            // Unlike GetPinYinDataFromHanZi, this does not stop at the first match; it joins the
            // readings of every record with this character, so duplicates can appear.
            pinYin.Clear();
            foreach (var item in pinYinDatas)
            {
                if (item.hanZi == hanzi)
                {
                    foreach (var reading in item.pinYin)
                    {
                        pinYin.Add(reading);
                    }
                }
            }
            return pinYin.ToArray();
        }
        /// <summary>
        /// 根据汉字获取带音标的拼音
        /// </summary>
        public String[] GetPinYinWithYinBiao(String hanzi)
        {
            // Shares the pinYin scratch list with GetPinYin, and the clear here keeps results from
            // the two methods from mixing.
            pinYin.Clear();
            foreach (var item in pinYinDatas)
            {
                if (item.hanZi == hanzi)
                {
                    foreach (var reading in item.pinYin_YinDiao)
                    {
                        pinYin.Add(reading);
                    }
                }
            }
            return pinYin.ToArray();
        }
        /// <summary>
        /// 根据汉字获取U码
        /// </summary>
        public String GetUnicode(String hanzi)
        {
            foreach (var item in pinYinDatas)
            {
                if (item.hanZi == hanzi)
                {
                    return item.unicode;
                }
            }
            // Not-found returns an empty string rather than null, unlike the record lookups above.
            return "";
        }
    }
}
