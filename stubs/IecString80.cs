// Stand-in for the PLC runtime's System.Iec61131Lib: IecString80, the IEC 61131 STRING(80) that
// Sock takes, holding its text inline as at most 80 bytes and a terminating NUL.
using System.Runtime.InteropServices;
using System.Text;

namespace System.Iec61131Lib
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct IecString80
    {
        public IecString80Bytes s;

        /// <summary>
        /// The text up to its NUL, as the caller or the runtime wrote it.
        /// </summary>
        public override unsafe string ToString()
        {
            fixed (byte* text = s.bytes)
            {
                return Encoding.Latin1.GetString(MemoryMarshal.CreateReadOnlySpanFromNullTerminated(text));
            }
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct IecString80Bytes
    {
        public fixed byte bytes[81];

        /// <summary>
        /// Copies text in, one byte a character; text longer than 80 is cut at 80.
        /// </summary>
        public void Init(string text)
        {
            int length = Math.Min(text?.Length ?? 0, 80);
            for (int i = 0; i < length; i++)
            {
                bytes[i] = (byte)text[i];
            }
            bytes[length] = 0;
        }
    }
}
