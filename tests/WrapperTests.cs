/*
 * Checks Wrapper.Decompress against real zlib data made by ZLibStream and against four invalid
 * bytes.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Xunit;

namespace ZLibCE.Tests {

    public class WrapperTests {
        [Fact]
        public void DecompressReturnsWrittenBytes() {
            byte[] data = "hello, hello, hello zlib"u8.ToArray();
            var stream = new MemoryStream();
            // Disposing ZLibStream flushes the compressed data into stream before ToArray reads
            // it.
            using (var z = new ZLibStream(stream, CompressionLevel.Optimal))
                z.Write(data);

            Wrapper.DecompressResult result = Wrapper.Decompress(stream.ToArray(), 100);

            Assert.Equal((uint)data.Length, result.bytesCount);
            Assert.Equal(data, result.resultBuffer.Take(data.Length));
        }

        [Fact]
        public void DecompressThrowsOnBadStream() {
            // Assert.Throws requires the exact Exception type, so a derived exception would fail
            // this test.
            var e = Assert.Throws<Exception>(() => Wrapper.Decompress(new byte[] { 1, 2, 3, 4 }, 100));
            Assert.Equal("decompression error", e.Message);
        }
    }
}
