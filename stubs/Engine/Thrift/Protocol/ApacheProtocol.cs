// Stand-in for the Apache Thrift C# library's synchronous protocols: calls an ApacheThrift package protocol synchronously and converts the headers.
extern alias ApacheThrift;

using System;
using System.Threading;
using System.Threading.Tasks;
using Thrift.Transport;
using A = ApacheThrift::Thrift.Protocol.Entities;

namespace Thrift.Protocol
{
    // The base of TBinaryProtocol and TJSONProtocol.
    public abstract class ApacheProtocol : TProtocol
    {
        private readonly ApacheThrift::Thrift.Protocol.TProtocol p;
        private readonly TTransport trans;

        // Struct nesting while writing; the transport is flushed when a top-level struct ends,
        // so callers can take the stream's bytes straight after Write.
        private int writeDepth;

        private protected ApacheProtocol(ApacheThrift::Thrift.Protocol.TProtocol p, TTransport trans)
            : base(trans)
        {
            this.p = p;
            this.trans = trans;
        }

        // A protocol error once the input has run out (the JSON protocol stops a number at the end
        // of input and then fails to parse it) means the input was cut off: a transport error, as
        // with the other reads that run past the end.
        private T Run<T>(Func<CancellationToken, ValueTask<T>> call)
        {
            try
            {
                return ApacheBridge.Run(call);
            }
            catch (TProtocolException e) when (trans.ReachedEndOfInput)
            {
                throw new TTransportException(TTransportException.ExceptionType.EndOfFile, "Input ended early: " + e.Message, e);
            }
        }

        private void Run(Func<CancellationToken, Task> call)
        {
            try
            {
                ApacheBridge.Run(call);
            }
            catch (TProtocolException e) when (trans.ReachedEndOfInput)
            {
                throw new TTransportException(TTransportException.ExceptionType.EndOfFile, "Input ended early: " + e.Message, e);
            }
        }

        public override void WriteStructBegin(TStruct struc)
        {
            Run(ct => p.WriteStructBeginAsync(new A.TStruct(struc.Name), ct));
            writeDepth++;
        }

        public override void WriteStructEnd()
        {
            Run(ct => p.WriteStructEndAsync(ct));
            writeDepth--;
            // Unlike the library's protocols, whose WriteStructEnd never flushes and leaves Flush
            // to the caller, this flushes once the outermost struct closes. Nested ends only lower
            // the depth. An end with no open struct still flushes, and the depth stays at zero.
            if (writeDepth <= 0)
            {
                writeDepth = 0;
                trans.Flush();
            }
        }

        public override void WriteFieldBegin(TField field)
        {
            Run(ct => p.WriteFieldBeginAsync(new A.TField(field.Name, (A.TType)field.Type, field.ID), ct));
        }

        public override void WriteFieldEnd()
        {
            Run(ct => p.WriteFieldEndAsync(ct));
        }

        public override void WriteFieldStop()
        {
            Run(ct => p.WriteFieldStopAsync(ct));
        }

        public override void WriteMapBegin(TMap map)
        {
            Run(ct => p.WriteMapBeginAsync(new A.TMap((A.TType)map.KeyType, (A.TType)map.ValueType, map.Count), ct));
        }

        public override void WriteMapEnd()
        {
            Run(ct => p.WriteMapEndAsync(ct));
        }

        public override void WriteListBegin(TList list)
        {
            Run(ct => p.WriteListBeginAsync(new A.TList((A.TType)list.ElementType, list.Count), ct));
        }

        public override void WriteListEnd()
        {
            Run(ct => p.WriteListEndAsync(ct));
        }

        public override void WriteBool(bool b)
        {
            Run(ct => p.WriteBoolAsync(b, ct));
        }

        public override void WriteI32(int i32)
        {
            Run(ct => p.WriteI32Async(i32, ct));
        }

        public override void WriteI64(long i64)
        {
            Run(ct => p.WriteI64Async(i64, ct));
        }

        public override void WriteDouble(double d)
        {
            Run(ct => p.WriteDoubleAsync(d, ct));
        }

        public override void WriteString(string s)
        {
            Run(ct => p.WriteStringAsync(s, ct));
        }

        public override TStruct ReadStructBegin()
        {
            A.TStruct s = Run(ct => p.ReadStructBeginAsync(ct));
            return new TStruct(s.Name);
        }

        public override void ReadStructEnd()
        {
            Run(ct => p.ReadStructEndAsync(ct));
        }

        public override TField ReadFieldBegin()
        {
            A.TField f = Run(ct => p.ReadFieldBeginAsync(ct));
            return new TField(f.Name, (TType)f.Type, f.ID);
        }

        public override void ReadFieldEnd()
        {
            Run(ct => p.ReadFieldEndAsync(ct));
        }

        public override TMap ReadMapBegin()
        {
            A.TMap m = Run(ct => p.ReadMapBeginAsync(ct));
            return new TMap((TType)m.KeyType, (TType)m.ValueType, m.Count);
        }

        public override void ReadMapEnd()
        {
            Run(ct => p.ReadMapEndAsync(ct));
        }

        public override TList ReadListBegin()
        {
            A.TList l = Run(ct => p.ReadListBeginAsync(ct));
            return new TList((TType)l.ElementType, l.Count);
        }

        public override void ReadListEnd()
        {
            Run(ct => p.ReadListEndAsync(ct));
        }

        public override TSet ReadSetBegin()
        {
            A.TSet s = Run(ct => p.ReadSetBeginAsync(ct));
            return new TSet((TType)s.ElementType, s.Count);
        }

        public override void ReadSetEnd()
        {
            Run(ct => p.ReadSetEndAsync(ct));
        }

        public override bool ReadBool()
        {
            return Run(ct => p.ReadBoolAsync(ct));
        }

        public override sbyte ReadByte()
        {
            return Run(ct => p.ReadByteAsync(ct));
        }

        public override short ReadI16()
        {
            return Run(ct => p.ReadI16Async(ct));
        }

        public override int ReadI32()
        {
            return Run(ct => p.ReadI32Async(ct));
        }

        public override long ReadI64()
        {
            return Run(ct => p.ReadI64Async(ct));
        }

        public override double ReadDouble()
        {
            return Run(ct => p.ReadDoubleAsync(ct));
        }

        public override string ReadString()
        {
            return Run(ct => p.ReadStringAsync(ct));
        }
    }
}
