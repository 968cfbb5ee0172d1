/*
 * Adapts a .NET stream to the archive library's input stream interfaces, so the library can read
 * an archive file through it.
 */
using System;
using System.IO;

namespace SE.IO.Archive.External
{
    public class InStreamWrapper : StreamWrapper, ISequentialInStream, IInStream
    {
        public InStreamWrapper(Stream baseStream) : base(baseStream) { }

        public UInt32 Read(byte[] data, UInt32 size)
        {
            return (UInt32)BaseStream.Read(data, 0, (Int32)size);
        }
    }
}
