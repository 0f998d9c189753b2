/*
 * Loads a table of Chinese characters and their pinyin readings from an embedded MessagePack
 * resource into one static PinYinDatas, then exposes its lookups as static methods. Each
 * constructed instance reloads and replaces that shared table and increments a shared instance
 * count. Dispose decrements the count and drops the table when it reaches zero. The static lookups
 * therefore need at least one live instance. Each async variant yields once and then runs the same
 * synchronous lookup.
 */
using MessagePack;
using MessagePack.Resolvers;
using Cysharp.Threading.Tasks;

using System;
using System.IO;
using System.Reflection;
using System.Threading;

namespace PY2HZ
{
    /// <summary>
    /// 汉字拼音类
    /// </summary>
    public sealed class PinYin4HanZi : IDisposable
    {
        /// <summary>
        /// Manifest resource name, which must equal the embedded file's logical name, or
        /// GetManifestResourceStream returns null.
        /// </summary>
        private const string ResourceName = "PY2HZ.Resources.data.mpack";
        /// <summary>
        /// Shared by all instances and every static lookup; it stays null until the first
        /// constructor succeeds and becomes null again after the last Dispose.
        /// </summary>
        private static PinYinDatas datas;
        /// <summary>
        /// Counts live, undisposed instances; Interlocked keeps concurrent increments and
        /// decrements exact.
        /// </summary>
        private static int instances;
        /// <summary>
        /// Per-instance guard so a repeated Dispose call does not decrement the shared count twice.
        /// </summary>
        private bool disposed;


        /// <summary>
        /// Every construction deserializes the whole resource again and overwrites the static
        /// table, even when earlier instances already loaded it.
        /// </summary>
        public PinYin4HanZi()
        {
            // 从嵌入式资源中加载数据
            try
            {
                using (Stream resourceStream = Assembly.GetExecutingAssembly()
                    .GetManifestResourceStream(ResourceName))
                {
                    // Thrown inside the try, so callers see it wrapped in the outer
                    // InvalidOperationException as the inner exception.
                    if (resourceStream == null)
                        throw new InvalidOperationException("找不到嵌入式资源");

                    using (MemoryStream memStream = new MemoryStream())
                    {
                        resourceStream.CopyTo(memStream);
                        byte[] data = memStream.ToArray();
                        // The resolver tries the generated formatters for the PY2HZ types first
                        // and falls back to StandardResolver for string and List<string>; the
                        // Lz4BlockArray option must match how the resource was written.
                        datas = MessagePackSerializer.Deserialize<PinYinDatas>(data, MessagePackSerializerOptions.Standard.WithResolver(
                            CompositeResolver.Create(GeneratedMessagePackResolver.Instance, StandardResolver.Instance)).WithCompression(MessagePackCompression.Lz4BlockArray));
                    }
                }
            }
            catch (Exception e)
            {
                // Any read or deserialize failure surfaces as this one exception type with the
                // cause kept as InnerException.
                throw new InvalidOperationException("初始化拼音数据失败", e);
            }
            // Reached only after a successful load, so a failed constructor never raises the
            // count.
            Interlocked.Increment(ref instances);
        }

        public static String[] GetHanZi(String pinyin)
        {
            // Needs a live instance; otherwise datas is null and the call throws
            // NullReferenceException.
            return datas.GetHanZi(pinyin);
        }
        /// <summary>
        /// 异步获取汉字（非阻塞）
        /// </summary>
        /// <param name="pinyin">拼音</param>
        public static async UniTask<String[]> GetHanZiAsync(String pinyin)
        {
            // Returns control to the caller first; the scan itself still runs synchronously once
            // the continuation resumes.
            await UniTask.Yield();
            return datas.GetHanZi(pinyin);
        }


        public static PinYinData[] GetPinYinDataFromPinYin(String pinyin)
        {
            return datas.GetPinYinDataFromPinYin(pinyin);
        }
        /// <summary>
        /// 异步根据拼音获取该拼音对应的所有汉字数据（非阻塞）
        /// </summary>
        /// <param name="pinyin">拼音</param>
        public static async UniTask<PinYinData[]> GetPinYinDataFromPinYinAsync(String pinyin)
        {
            await UniTask.Yield();
            return datas.GetPinYinDataFromPinYin(pinyin);
        }

        public static PinYinData GetPinYinDataFromHanZi(String hanzi)
        {
            return datas.GetPinYinDataFromHanZi(hanzi);
        }
        /// <summary>
        /// 异步 根据汉字获取唯一数据（非阻塞）
        /// </summary>
        /// <param name="hanzi">汉字</param>
        public static async UniTask<PinYinData> GetPinYinDataFromHanZiAsync(String hanzi)
        {
            await UniTask.Yield();
            return datas.GetPinYinDataFromHanZi(hanzi);
        }
        public static PinYinData GetPinYinDataFromUnicode(String unicode)
        {
            return datas.GetPinYinDataFromUnicode(unicode);
        }
        /// <summary>
        /// 异步 根据Unicode获取（非阻塞）
        /// </summary>
        /// <param name="unicode">Unicode编码</param>
        public static async UniTask<PinYinData> GetPinYinDataFromUnicodeAsync(String unicode)
        {
            await UniTask.Yield();
            return datas.GetPinYinDataFromUnicode(unicode);
        }
        /// <summary>
        /// 根据汉字获取拼音
        /// </summary>
        public static String[] GetPinYin(String hanzi)
        {
            return datas.GetPinYin(hanzi);
        }
        /// <summary>
        /// 异步 根据汉字获取拼音（非阻塞）
        /// </summary>
        /// <param name="hanzi">汉字</param>
        public static async UniTask<String[]> GetPinYinAsync(String hanzi)
        {
            await UniTask.Yield();
            return datas.GetPinYin(hanzi);
        }
        public static String[] GetPinYinWithYinBiao(String hanzi)
        {
            return datas.GetPinYinWithYinBiao(hanzi);
        }

        /// <summary>
        /// 异步根据汉字获取带音标的拼音（非阻塞）
        /// </summary>
        /// <param name="hanzi">汉字</param>
        public static async UniTask<String[]> GetPinYinWithYinBiaoAsync(String hanzi)
        {
            await UniTask.Yield();
            return datas.GetPinYinWithYinBiao(hanzi);

        }
        /// <summary>
        /// 根据汉字获取U码
        /// </summary>
        public static String GetUnicode(String hanzi)
        {
            return datas.GetUnicode(hanzi);
        }
        /// <summary>
        /// 异步获取Unicode（非阻塞）
        /// </summary>
        /// <param name="hanzi">汉字</param>
        public static async UniTask<String> GetUnicodeAsync(String hanzi)
        {
            await UniTask.Yield();
            return datas.GetUnicode(hanzi);
        }

        /// <summary>
        /// 最后一个实例释放时才释放数据
        /// </summary>
        public void Dispose()
        {
            // Returning early keeps each instance's decrement to one.
            if (disposed)
                return;
            disposed = true;
            // Worked example: two instances give a count of 2; disposing one leaves 1 and keeps
            // the table, and disposing the second reaches 0 and clears it.
            if (Interlocked.Decrement(ref instances) == 0)
                datas = null;
        }
    }
}
