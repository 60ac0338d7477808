// Stand-in for the Apache Thrift C# library's synchronous TStreamTransport; wraps the ApacheThrift package's TStreamTransport.
extern alias ApacheThrift;

using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Thrift.Transport
{
    public class TStreamTransport : TTransport
    {
        private readonly EndTrackingTransport inner;
        private readonly Stream input;
        private readonly Stream output;

        public TStreamTransport(Stream input, Stream output)
        {
            this.input = input;
            this.output = output;
            inner = new EndTrackingTransport(input, output);
        }

        internal override ApacheThrift::Thrift.Transport.TTransport Inner
        {
            get { return inner; }
        }

        internal override bool ReachedEndOfInput
        {
            get { return inner.ReachedEnd; }
        }

        // Notes when a read finds the input stream exhausted.
        private sealed class EndTrackingTransport : ApacheThrift::Thrift.Transport.Client.TStreamTransport
        {
            public bool ReachedEnd;

            public EndTrackingTransport(Stream input, Stream output)
                : base(input, output, new ApacheThrift::Thrift.TConfiguration())
            {
            }

            public override async ValueTask<int> ReadAsync(byte[] buffer, int offset, int length, CancellationToken cancellationToken)
            {
                int read = await base.ReadAsync(buffer, offset, length, cancellationToken);
                // Only a zero result for a nonzero length sets the flag, and nothing clears it;
                // the library's transport keeps no such state.
                if (read == 0 && length > 0)
                {
                    ReachedEnd = true;
                }
                return read;
            }
        }
    }
}
