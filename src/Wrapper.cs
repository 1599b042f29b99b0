/*
 * Inflates a compressed byte array through the native uncompress export of zlibce.dll, pinning
 * managed arrays so the native code writes straight into a new buffer sized by the caller.
 */
using System;
using System.Runtime.InteropServices;

namespace ZLibCE {
    
    public class Wrapper {
        [DllImport("zlibce.dll")]
        internal static extern unsafe int uncompress(
                byte* dest, 
                ref uint destLen, 
                byte* source, 
                uint sourceLen);

        public class DecompressResult {
            public byte[] resultBuffer;
            /// <summary>
            /// Starts as the buffer capacity; the native call overwrites it with the number of
            /// bytes actually produced.
            /// </summary>
            public uint bytesCount;
        }

        public static unsafe DecompressResult Decompress(byte[] buffer, uint decompressedSize) {
            DecompressResult result = new DecompressResult();
            result.bytesCount = decompressedSize;
            result.resultBuffer = new byte[decompressedSize];

            // Taking the address of element 0 throws IndexOutOfRangeException when either array is
            // empty.
            fixed (byte* p = &result.resultBuffer[0])
            {
                fixed (uint* pLen = &result.bytesCount)
                {
                    fixed (byte* pBuff = &buffer[0])
                    {
                        // Any nonzero status raises one generic exception, and the status code
                        // itself is not kept.
                        int err = uncompress(p, ref *pLen, pBuff, (uint)buffer.Length);
                        if (err != 0)
                        {
                            throw new Exception("decompression error");
                        }
                    }
                }
            }

            return result;
        }
    }
}
