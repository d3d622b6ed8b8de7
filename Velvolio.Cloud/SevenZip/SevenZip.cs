/*
 * Compresses and decompresses files and strings with the LZMA encoder and decoder. The output has
 * a 13-byte header: the 5 property bytes from WriteCoderProperties, then the uncompressed size as
 * 8 little-endian bytes, followed by the compressed stream. Because eos is true, the size is
 * always written as -1 and the stream ends with an end marker. The decompressors read the same
 * header back and pass everything after it to the decoder. The string variants work on UTF-8 bytes
 * and exchange the compressed bytes as Base64.
 */
using System;
using System.IO;
using System.Text;

using Velvolio.Cloud.SevenZip.Compression.LZMA;

namespace Velvolio.Cloud.SevenZip
{
    public class SevenZip
    {
        /// <summary>
        /// Dictionary sizes in bytes as powers of two; for example, Larger is 1 &lt;&lt; 24 =
        /// 16,777,216.
        /// </summary>
        public enum DictionarySize : int
        {
            VerySmall = 1 << 16,
            Small = 1 << 20,
            Medium = 1 << 22,
            Large = 1 << 23,
            Larger = 1 << 24,
            VeryLarge = 1 << 26
        }

        /// <summary>
        /// Values used as the NumFastBytes coder property; CompressStringLZMA uses a literal 128
        /// instead of this enum.
        /// </summary>
        public enum LzmaSpeed : int
        {
            Fastest = 5,
            VeryFast = 8,
            Fast = 16,
            Medium = 32,
            Slow = 64,
            VerySlow = 128
        }

        public static void CompressFileLZMA(string inFile, string outFile)
        {
            DictionarySize dictionary = DictionarySize.Larger;
            int posStateBits = 2;
            int litContextBits = 3; // for normal files
            int litPosBits = 0; // for 32-bit data
            int algorithm = 2;
            LzmaSpeed numFastBytes = LzmaSpeed.Fastest;

            string mf = "bt4";
            bool eos = true;
            bool stdInMode = false;

            // propIDs and properties are paired by position, so both arrays must keep the same
            // order.
            CoderPropID[] propIDs =
            {
                CoderPropID.DictionarySize,
                CoderPropID.PosStateBits,
                CoderPropID.LitContextBits,
                CoderPropID.LitPosBits,
                CoderPropID.Algorithm,
                CoderPropID.NumFastBytes,
                CoderPropID.MatchFinder,
                CoderPropID.EndMarker
            };
            object[] properties =
            {
                (int) (dictionary),
                posStateBits,
                litContextBits,
                litPosBits,
                algorithm,
                (int) (numFastBytes),
                mf,
                eos
            };

            // FileMode.Open throws if the input file is missing, and FileMode.Create overwrites an
            // existing output file.
            using (FileStream input = new FileStream(inFile, FileMode.Open))
            using (FileStream output = new FileStream(outFile, FileMode.Create))
            {
                var encoder = new Compression.LZMA.Encoder();
                encoder.SetCoderProperties(propIDs, properties);
                encoder.WriteCoderProperties(output);
                long fileSize;
                // eos is true, so fileSize is always -1 here.
                if (eos || stdInMode)
                    fileSize = -1;
                else
                    fileSize = input.Length;
                // Writes the size low byte first. For -1, every shift gives 0xFF, so eight 0xFF
                // bytes are written.
                for (int i = 0; i < 8; i++)
                    output.WriteByte((Byte)(fileSize >> (8 * i)));
                encoder.Code(input, output, -1, -1, null);
            }
        }

        public static void DecompressFileLZMA(string inFile, string outFile)
        {
            using (FileStream input = new FileStream(inFile, FileMode.Open))
            using (FileStream output = new FileStream(outFile, FileMode.Create))
            {
                var decoder = new Compression.LZMA.Decoder();

                byte[] properties = new byte[5];
                // The first 5 bytes must be the encoder's property bytes; a shorter input throws.
                if (input.Read(properties, 0, 5) != 5)
                    throw new Exception("input .lzma is too short");
                decoder.SetDecoderProperties(properties);

                long outSize = 0;
                for (int i = 0; i < 8; i++)
                {
                    int v = input.ReadByte();
                    if (v < 0)
                        throw new Exception("Can't Read 1");
                    // Rebuilds the size low byte first. Eight 0xFF bytes give all bits set, which
                    // is -1 again, the value the compressors write.
                    outSize |= ((Int64)(byte)v) << (8 * i);
                }
                // Whatever follows the 13-byte header counts as compressed data.
                long compressedSize = input.Length - input.Position;

                decoder.Code(input, output, compressedSize, outSize, null);
            }
        }

        public static string CompressStringLZMA(string text)
        {
            var dictionary = 1 << 23;
            int posStateBits = 2;
            int litContextBits = 3; // for normal files
            int litPosBits = 0; // for 32-bit data
            int algorithm = 2;
            // Here NumFastBytes is 128; the file variant uses LzmaSpeed.Fastest (5). The
            // dictionary is 1 << 23, the same value as DictionarySize.Large.
            int numFastBytes = 128;

            string mf = "bt4";
            bool eos = true;
            bool stdInMode = false;

            CoderPropID[] propIDs =
            {
                CoderPropID.DictionarySize,
                CoderPropID.PosStateBits,
                CoderPropID.LitContextBits,
                CoderPropID.LitPosBits,
                CoderPropID.Algorithm,
                CoderPropID.NumFastBytes,
                CoderPropID.MatchFinder,
                CoderPropID.EndMarker
            };
            object[] properties =
            {
                dictionary,
                posStateBits,
                litContextBits,
                litPosBits,
                algorithm,
                numFastBytes,
                mf,
                eos
            };

            byte[] resultData = null;
            using(var input = new MemoryStream(Encoding.UTF8.GetBytes(text)))
            using (var result = new MemoryStream())
            {
                var encoder = new Compression.LZMA.Encoder();
                encoder.SetCoderProperties(propIDs, properties);
                encoder.WriteCoderProperties(result);
                long fileSize;
                if (eos || stdInMode)
                    fileSize = -1;
                else
                    fileSize = input.Length;

                for (int i = 0; i < 8; i++)
                    result.WriteByte((Byte) (fileSize >> (8*i)));
                encoder.Code(input, result, -1, -1, null);
                // ToArray copies the whole buffer regardless of Position, so it includes the
                // header as well as the compressed data.
                resultData = result.ToArray();
                result.Position = 0;
            }

            return Convert.ToBase64String(resultData);
        }

        public static string DecompressStringLZMA(string compressedText)
        {
            byte[] returnData = null;
            // Convert.FromBase64String throws a FormatException if the text is not valid Base64.
            using (var input = new MemoryStream(Convert.FromBase64String(compressedText)))
            using (var result = new MemoryStream())
            {
                var decoder = new Compression.LZMA.Decoder();

                byte[] properties = new byte[5];
                if (input.Read(properties, 0, 5) != 5)
                    throw new Exception("input .lzma is too short");
                decoder.SetDecoderProperties(properties);

                long outSize = 0;
                for (int i = 0; i < 8; i++)
                {
                    int v = input.ReadByte();
                    if (v < 0)
                        throw new Exception("Can't Read 1");
                    outSize |= ((Int64) (byte) v) << (8*i);
                }
                long compressedSize = input.Length - input.Position;

                decoder.Code(input, result, compressedSize, outSize, null);
                returnData = result.ToArray();
            }

            // The decoded bytes are read as UTF-8, the same encoding CompressStringLZMA encodes
            // with.
            return Encoding.UTF8.GetString(returnData);
        }
    }
}
