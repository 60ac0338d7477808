// Stand-in for the Apache Thrift C# library's synchronous TJSONProtocol; the encoding is done by the ApacheThrift package's TJsonProtocol.
extern alias ApacheThrift;

using Thrift.Transport;

namespace Thrift.Protocol
{
    public class TJSONProtocol : TProtocol
    {
        private readonly ApacheProtocol a;

        public TJSONProtocol(TTransport trans)
            : base(trans)
        {
            a = new ApacheProtocol(new ApacheThrift::Thrift.Protocol.TJsonProtocol(trans.Inner), trans);
        }

        public override void WriteStructBegin(TStruct struc) { a.WriteStructBegin(struc); }
        public override void WriteStructEnd() { a.WriteStructEnd(); }
        public override void WriteFieldBegin(TField field) { a.WriteFieldBegin(field); }
        public override void WriteFieldEnd() { a.WriteFieldEnd(); }
        public override void WriteFieldStop() { a.WriteFieldStop(); }
        public override void WriteMapBegin(TMap map) { a.WriteMapBegin(map); }
        public override void WriteMapEnd() { a.WriteMapEnd(); }
        public override void WriteListBegin(TList list) { a.WriteListBegin(list); }
        public override void WriteListEnd() { a.WriteListEnd(); }
        public override void WriteSetBegin(TSet set) { a.WriteSetBegin(set); }
        public override void WriteSetEnd() { a.WriteSetEnd(); }
        public override void WriteBool(bool b) { a.WriteBool(b); }
        public override void WriteByte(sbyte b) { a.WriteByte(b); }
        public override void WriteI16(short i16) { a.WriteI16(i16); }
        public override void WriteI32(int i32) { a.WriteI32(i32); }
        public override void WriteI64(long i64) { a.WriteI64(i64); }
        public override void WriteDouble(double d) { a.WriteDouble(d); }
        public override void WriteString(string s) { a.WriteString(s); }
        public override void WriteBinary(byte[] b) { a.WriteBinary(b); }

        public override TStruct ReadStructBegin() { return a.ReadStructBegin(); }
        public override void ReadStructEnd() { a.ReadStructEnd(); }
        public override TField ReadFieldBegin() { return a.ReadFieldBegin(); }
        public override void ReadFieldEnd() { a.ReadFieldEnd(); }
        public override TMap ReadMapBegin() { return a.ReadMapBegin(); }
        public override void ReadMapEnd() { a.ReadMapEnd(); }
        public override TList ReadListBegin() { return a.ReadListBegin(); }
        public override void ReadListEnd() { a.ReadListEnd(); }
        public override TSet ReadSetBegin() { return a.ReadSetBegin(); }
        public override void ReadSetEnd() { a.ReadSetEnd(); }
        public override bool ReadBool() { return a.ReadBool(); }
        public override sbyte ReadByte() { return a.ReadByte(); }
        public override short ReadI16() { return a.ReadI16(); }
        public override int ReadI32() { return a.ReadI32(); }
        public override long ReadI64() { return a.ReadI64(); }
        public override double ReadDouble() { return a.ReadDouble(); }
        public override string ReadString() { return a.ReadString(); }
        public override byte[] ReadBinary() { return a.ReadBinary(); }
    }
}
