using System;
using System.IO;

using SharpCompress.Common;
using SharpCompress.Compressors.LZMA;

namespace Velvolio.Cloud.SevenZip
{
    /// <summary>
    /// The coder properties SevenZip.cs sets, in the LZMA SDK's names.
    /// </summary>
    public enum CoderPropID
    {
        DictionarySize,
        PosStateBits,
        LitContextBits,
        LitPosBits,
        Algorithm,
        NumFastBytes,
        MatchFinder,
        EndMarker
    }
}

namespace Velvolio.Cloud.SevenZip.Compression.LZMA
{
    /// <summary>
    /// LZMA encoder over SharpCompress's LzmaStream. Only the dictionary size, fast bytes and end
    /// marker are passed on; the other properties keep SharpCompress's defaults (pb 2, lc 3, lp 0,
    /// bt4), which are the ones SevenZip.cs asks for.
    /// </summary>
    public class Encoder
    {
        private int _dictionarySize = 1 << 22;
        private int _numFastBytes = 32;
        private bool _endMarker;
        private LzmaStream _stream;

        public void SetCoderProperties(CoderPropID[] propIDs, object[] properties)
        {
            for (int i = 0; i < propIDs.Length; i++)
            {
                if (propIDs[i] == CoderPropID.DictionarySize)
                    _dictionarySize = (int)properties[i];
                else if (propIDs[i] == CoderPropID.NumFastBytes)
                    _numFastBytes = (int)properties[i];
                else if (propIDs[i] == CoderPropID.EndMarker)
                    _endMarker = (bool)properties[i];
            }
        }

        /// <summary>
        /// Opens the encoding stream on outStream and writes its 5 property bytes; Code then
        /// encodes into that same stream, after whatever the caller wrote in between.
        /// </summary>
        public void WriteCoderProperties(Stream outStream)
        {
            _stream = new LzmaStream(new LzmaEncoderProperties(_endMarker, _dictionarySize, _numFastBytes), false, outStream);
            outStream.Write(_stream.Properties, 0, _stream.Properties.Length);
        }

        /// <summary>
        /// Encodes all of inStream; disposing the stream flushes it and writes the end marker.
        /// The sizes and progress are not used.
        /// </summary>
        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, object progress)
        {
            using (_stream)
                inStream.CopyTo(_stream);
        }
    }

    /// <summary>
    /// LZMA decoder over SharpCompress's LzmaStream.
    /// </summary>
    public class Decoder
    {
        private byte[] _properties;

        public void SetDecoderProperties(byte[] properties)
        {
            _properties = properties;
        }

        /// <summary>
        /// Decodes inSize bytes of inStream into outStream; outSize -1 reads up to the end marker.
        /// Data that does not decode throws DataErrorException.
        /// </summary>
        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, object progress)
        {
            try
            {
                using (var stream = new LzmaStream(_properties, inStream, inSize, outSize))
                    stream.CopyTo(outStream);
            }
            catch (SharpCompressException)
            {
                throw new DataErrorException();
            }
        }
    }
}
