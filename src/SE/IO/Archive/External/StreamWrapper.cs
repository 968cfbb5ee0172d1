/*
 * Lets archive code seek a stream with a numeric origin and get the new position through a raw
 * pointer; disposing closes the wrapped stream.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

namespace SE.IO.Archive.External
{
    public class StreamWrapper : IDisposable
    {
        protected Stream BaseStream;

        protected StreamWrapper(Stream baseStream)
        {
            BaseStream = baseStream;
        }


        public void Dispose()
        {
            BaseStream.Close();
        }

        public virtual void Seek(long offset, uint seekOrigin, IntPtr newPosition)
        {
            // The origin is cast straight to SeekOrigin, so 0, 1 and 2 mean Begin, Current and
            // End; a zero pointer skips writing back the 64-bit position.
            long p = BaseStream.Seek(offset, (SeekOrigin)(int)seekOrigin);
            if (newPosition != IntPtr.Zero)
                Marshal.WriteInt64(newPosition, p);
        }
    }
}
