/*
 * Turns each matching line of a Go code-point-to-pinyin map into a PinYinData with hex code,
 * character, toned and toneless readings, skipping other lines, and writes the list as LZ4
 * MessagePack to the second argument.
 */
using MessagePack;
using PY2HZ;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

// 用法: PY2HZ.DataBuilder <go-pinyin 的 pinyin_dict.go> <输出的 data.mpack>
var datas = new PinYinDatas();
foreach (var line in File.ReadLines(args[0]))
{
    // 形如 0x4E2D: "zhōng,zhòng",
    var match = Regex.Match(line, @"^\s*0x([0-9A-F]+): ""(.*)"",");
    if (!match.Success)
        continue;
    var item = new PinYinData
    {
        unicode = match.Groups[1].Value,
        hanZi = char.ConvertFromUtf32(Convert.ToInt32(match.Groups[1].Value, 16)),
    };
    foreach (var yinDiao in match.Groups[2].Value.Split(','))
    {
        item.pinYin_YinDiao.Add(yinDiao);
        // 去掉音调, ü 写作 v
        var plain = new StringBuilder();
        // FormD splits ǜ into u, U+0308 and a tone mark; swapping u plus U+0308 for v before the
        // marks are dropped turns lǜ into lv.
        foreach (var c in yinDiao.Normalize(NormalizationForm.FormD).Replace("u\u0308", "v"))
            if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                plain.Append(c);
        item.AddPinYin(plain.ToString());
    }
    datas.pinYinDatas.Add(item);
}
File.WriteAllBytes(args[1], MessagePackSerializer.Serialize(datas, MessagePackSerializerOptions.Standard.WithCompression(MessagePackCompression.Lz4BlockArray)));
Console.WriteLine($"{datas.pinYinDatas.Count} characters written to {args[1]}");
