/*
 * Supplies MessagePack formatters for PinYinData, PinYinDatas and List<PinYinData>.
 * GetFormatter<T> reads a per-type static cache that is filled once by a helper. The helper maps
 * the requested type to an index and builds the matching formatter. For any other type it returns
 * null, so a composite resolver moves on to its next resolver. Both object formatters use the
 * array layout, writing fields in [Key] order and reading them back by position.
 */
using System;
using MessagePack;
using PY2HZ;

#pragma warning disable 414, 618, 612
#pragma warning disable 168

namespace MessagePack {
	
	internal class GeneratedMessagePackResolver : global::MessagePack.IFormatterResolver
	{
	    public static readonly global::MessagePack.IFormatterResolver Instance = new GeneratedMessagePackResolver();
	
	    private GeneratedMessagePackResolver()
	    {
	    }
	
	    public global::MessagePack.Formatters.IMessagePackFormatter<T> GetFormatter<T>()
	    {
	        // The runtime initializes FormatterCache<T> once per distinct T, so each formatter is
	        // built at most once.
	        return FormatterCache<T>.Formatter;
	    }
	
	    private static class FormatterCache<T>
	    {
	        internal static readonly global::MessagePack.Formatters.IMessagePackFormatter<T> Formatter;
	
	        static FormatterCache()
	        {
	            var f = GeneratedMessagePackResolverGetFormatterHelper.GetFormatter(typeof(T));
	            // Leaving Formatter null for unknown types is how this resolver declines them.
	            if (f != null)
	            {
	                Formatter = (global::MessagePack.Formatters.IMessagePackFormatter<T>)f;
	            }
	        }
	    }
	
	    private static class GeneratedMessagePackResolverGetFormatterHelper
	    {
	        /// <summary>
	        /// Maps each supported type to the case number used in GetFormatter below; the two must
	        /// stay in step.
	        /// </summary>
	        private static readonly global::System.Collections.Generic.Dictionary<Type, int> lookup;
	
	        static GeneratedMessagePackResolverGetFormatterHelper()
	        {
	            lookup = new global::System.Collections.Generic.Dictionary<Type, int>(3)
	            {
	                {typeof(global::System.Collections.Generic.List<global::PY2HZ.PinYinData>), 0 },
	                {typeof(global::PY2HZ.PinYinData), 1 },
	                {typeof(global::PY2HZ.PinYinDatas), 2 },
	            };
	        }
	
	        internal static object GetFormatter(Type t)
	        {
	            int key;
	            if (!lookup.TryGetValue(t, out key)) return null;
	
	            switch (key)
	            {
	                case 0: return new global::MessagePack.Formatters.ListFormatter<global::PY2HZ.PinYinData>();
	                case 1: return new PY2HZ.PinYinDataFormatter();
	                case 2: return new PY2HZ.PinYinDatasFormatter();
	                default: return null;
	            }
	        }
	    }

	    internal class PY2HZ
	    {
	        internal sealed class PinYinDataFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::PY2HZ.PinYinData>
	        {

	            public void Serialize(ref MessagePackWriter writer, global::PY2HZ.PinYinData value, global::MessagePack.MessagePackSerializerOptions options)
	            {
	                if (value == null)
	                {
	                    writer.WriteNil();
	                    return;
	                }

	                var formatterResolver = options.Resolver;
	                // Four slots, one per [Key] 0 to 3; a null list or string is written as nil by
	                // its formatter.
	                writer.WriteArrayHeader(4);
	                formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.unicode, options);
	                formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<string>>().Serialize(ref writer, value.pinYin, options);
	                formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<string>>().Serialize(ref writer, value.pinYin_YinDiao, options);
	                formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.hanZi, options);
	            }

	            public global::PY2HZ.PinYinData Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
	            {
	                if (reader.TryReadNil())
	                {
	                    return null;
	                }

	                // Increments the reader's depth and enforces the configured maximum nesting;
	                // the matching Depth-- below restores it.
	                options.Security.DepthStep(ref reader);
	                var formatterResolver = options.Resolver;
	                var length = reader.ReadArrayHeader();
	                var ____result = new global::PY2HZ.PinYinData();

	                // Reads by position: for a shorter array, the remaining fields keep their
	                // initializers (for example, the empty pinYin lists), and extra trailing
	                // elements are skipped.
	                for (int i = 0; i < length; i++)
	                {
	                    switch (i)
	                    {
	                        case 0:
	                            ____result.unicode = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
	                            break;
	                        case 1:
	                            ____result.pinYin = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<string>>().Deserialize(ref reader, options);
	                            break;
	                        case 2:
	                            ____result.pinYin_YinDiao = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<string>>().Deserialize(ref reader, options);
	                            break;
	                        case 3:
	                            ____result.hanZi = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
	                            break;
	                        default:
	                            reader.Skip();
	                            break;
	                    }
	                }

	                // Must balance DepthStep, or sibling records would count toward the depth
	                // limit.
	                reader.Depth--;
	                return ____result;
	            }
	        }

	        internal sealed class PinYinDatasFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::PY2HZ.PinYinDatas>
	        {

	            public void Serialize(ref MessagePackWriter writer, global::PY2HZ.PinYinDatas value, global::MessagePack.MessagePackSerializerOptions options)
	            {
	                if (value == null)
	                {
	                    writer.WriteNil();
	                    return;
	                }

	                var formatterResolver = options.Resolver;
	                // One slot, holding only pinYinDatas; the scratch lists are never written.
	                writer.WriteArrayHeader(1);
	                formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::PY2HZ.PinYinData>>().Serialize(ref writer, value.pinYinDatas, options);
	            }

	            public global::PY2HZ.PinYinDatas Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
	            {
	                if (reader.TryReadNil())
	                {
	                    return null;
	                }

	                options.Security.DepthStep(ref reader);
	                var formatterResolver = options.Resolver;
	                var length = reader.ReadArrayHeader();
	                var ____result = new global::PY2HZ.PinYinDatas();

	                for (int i = 0; i < length; i++)
	                {
	                    switch (i)
	                    {
	                        case 0:
	                            // Uses the ListFormatter from the lookup, which in turn calls
	                            // PinYinDataFormatter for each element through the resolver.
	                            ____result.pinYinDatas = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::PY2HZ.PinYinData>>().Deserialize(ref reader, options);
	                            break;
	                        default:
	                            // Unknown extra elements are skipped so the reader stays aligned
	                            // with the next value.
	                            reader.Skip();
	                            break;
	                    }
	                }

	                reader.Depth--;
	                return ____result;
	            }
	        }
	    }
	}
}
