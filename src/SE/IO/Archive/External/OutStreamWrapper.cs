/*
 * Adapts a writable .NET stream to the library's output stream interfaces so extracted data is
 * written to a file; both methods always return 0 to report success.
 */
using System;
using System.IO;

namespace SE.IO.Archive.External
{
    public class OutStreamWrapper : StreamWrapper, ISequentialOutStream, IOutStream
    {
        public OutStreamWrapper(Stream baseStream) : base(baseStream) { }

        public int SetSize(Int64 newSize)
        {
            BaseStream.SetLength(newSize);
            return 0;
        }

        public int Write(byte[] data, UInt32 size, IntPtr processedSize)
        {
            BaseStream.Write(data, 0, (Int32)size);
            // The byte count is written back only when a target pointer was given.
            if (processedSize != IntPtr.Zero)
                System.Runtime.InteropServices.Marshal.WriteInt32(processedSize, (Int32)size);
            return 0;
        }
    }
}
