// Stand-in for the Apache Thrift C# library's synchronous API: runs the ApacheThrift package's async calls synchronously and turns its errors into ours.
extern alias ApacheThrift;

using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Thrift.Protocol;
using Thrift.Transport;

namespace Thrift
{
    internal static class ApacheBridge
    {
        public static T Run<T>(Func<CancellationToken, ValueTask<T>> call)
        {
            try
            {
                return call(CancellationToken.None).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                Exception ours = Translate(e);
                if (ours == null)
                {
                    throw;
                }
                throw ours;
            }
        }

        public static void Run(Func<CancellationToken, Task> call)
        {
            try
            {
                call(CancellationToken.None).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                Exception ours = Translate(e);
                if (ours == null)
                {
                    throw;
                }
                throw ours;
            }
        }

        // Returns null when the exception is not one to translate.
        private static Exception Translate(Exception e)
        {
            var transport = e as ApacheThrift::Thrift.Transport.TTransportException;
            if (transport != null)
            {
                return new TTransportException((TTransportException.ExceptionType)(int)transport.Type, transport.Message, e);
            }

            var protocol = e as ApacheThrift::Thrift.Protocol.TProtocolException;
            if (protocol != null)
            {
                return new TProtocolException(protocol.GetExceptionType(), protocol.Message, e);
            }

            if (e is EndOfStreamException)
            {
                return new TTransportException(TTransportException.ExceptionType.EndOfFile, e.Message, e);
            }

            if (e is IOException)
            {
                return new TTransportException(TTransportException.ExceptionType.Unknown, e.Message, e);
            }

            return null;
        }
    }
}
