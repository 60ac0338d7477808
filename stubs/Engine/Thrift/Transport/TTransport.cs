// Stand-in for the Apache Thrift C# library's synchronous TTransport; the bytes go through an ApacheThrift package transport.
extern alias ApacheThrift;

using System;

namespace Thrift.Transport
{
    public abstract class TTransport : IDisposable
    {
        // The ApacheThrift package transport that the protocols read and write through.
        internal abstract ApacheThrift::Thrift.Transport.TTransport Inner { get; }

        // True once a read has found no more input: a parse error after that is a cut-off input.
        internal virtual bool ReachedEndOfInput
        {
            get { return false; }
        }

        public void Write(byte[] buf, int off, int len)
        {
            ApacheBridge.Run(ct => Inner.WriteAsync(buf, off, len, ct));
        }

        public void Flush()
        {
            ApacheBridge.Run(ct => Inner.FlushAsync(ct));
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }
}
