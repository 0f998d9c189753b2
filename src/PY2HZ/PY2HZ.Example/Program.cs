/*
 * Prints readings and code for each argument known as a character, else the characters it matches
 * as pinyin, while the using keeps the table loaded.
 */
using PY2HZ;

// 用法: PY2HZ.Example <汉字或拼音>...
using (new PinYin4HanZi())
{
    foreach (var arg in args)
    {
        if (await PinYin4HanZi.GetPinYinDataFromHanZiAsync(arg) != null)
            Console.WriteLine($"{arg}: {string.Join(" ", await PinYin4HanZi.GetPinYinWithYinBiaoAsync(arg))} {await PinYin4HanZi.GetUnicodeAsync(arg)}");
        else
            Console.WriteLine($"{arg}: {string.Join(" ", await PinYin4HanZi.GetHanZiAsync(arg))}");
    }
}
