/*
 * Decompresses the file named by the first argument and writes the result to standard output.
 */
#:project ../src/ZLibCE.csproj
using ZLibCE;

var result = Wrapper.Decompress(File.ReadAllBytes(args[0]), uint.Parse(args[1]));
Console.OpenStandardOutput().Write(result.resultBuffer, 0, (int)result.bytesCount);
