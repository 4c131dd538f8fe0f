using System;
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace SevenZip
{
    /// <summary>
    /// Progress of a packing or unpacking in LzmaAlone.
    /// </summary>
    public class LZProgressEvents : EventArgs
    {
        public delegate void CompressProgressEvent(object sender, LZProgressEvents e);
    }

    /// <summary>
    /// Packs (zabal) and unpacks (rozbal) files in the LZMA "alone" format: 5 property bytes, the
    /// unpacked size as 8 bytes, then the stream. The LZMA work is done by SharpCompress.
    /// </summary>
    public class LzmaAlone : ICodeProgress
    {
        public event LZProgressEvents.CompressProgressEvent ProgressUpdate;

        public void zabal(string inFile, string outFile)
        {
            zabal(inFile, outFile, false);
        }

        public void zabal(string inFile, string outFile, bool progress)
        {
            using (FileStream input = File.OpenRead(inFile))
            using (FileStream output = File.Create(outFile))
            using (LzmaStream lzma = new LzmaStream(new LzmaEncoderProperties(), false, output))
            {
                output.Write(lzma.Properties, 0, lzma.Properties.Length);
                output.Write(BitConverter.GetBytes(input.Length), 0, 8);
                byte[] buffer = new byte[1 << 16];
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    lzma.Write(buffer, 0, read);
                    if (progress)
                        SetProgress(input.Position, output.Position);
                }
            }
        }

        public void rozbal(string inFile, string outFile)
        {
            using (FileStream input = File.OpenRead(inFile))
            using (FileStream output = File.Create(outFile))
            {
                byte[] properties = new byte[5];
                byte[] size = new byte[8];
                if (input.Read(properties, 0, 5) != 5 || input.Read(size, 0, 8) != 8)
                    throw new IOException("Soubor je příliš krátký");
                Decoder decoder = new Decoder();
                decoder.SetDecoderProperties(properties);
                decoder.Code(input, output, input.Length - input.Position, BitConverter.ToInt64(size, 0), this);
            }
        }

        public void SetProgress(long inSize, long outSize)
        {
            if (ProgressUpdate != null)
                ProgressUpdate(this, new LZProgressEvents());
        }
    }
}
