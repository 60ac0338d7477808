// Stand-in for the Apache Thrift C# library's TSimpleJSONProtocol; the ApacheThrift package has none, so this writes plain JSON itself and cannot read.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Thrift.Transport;

namespace Thrift.Protocol
{
    /// <summary>
    /// Write-only: structs become objects keyed by field name, lists and sets arrays, maps objects
    /// whose keys are written as strings. Every Read method throws NotSupportedException.
    /// </summary>
    public class TSimpleJSONProtocol : TProtocol
    {
        private enum Kind
        {
            Struct,
            Array,
            Map
        }

        private sealed class Context
        {
            public Kind Kind;
            public int Count;
        }

        private readonly Stack<Context> contexts = new Stack<Context>();

        public TSimpleJSONProtocol(TTransport trans)
            : base(trans)
        {
        }

        public override void WriteStructBegin(TStruct struc)
        {
            BeginContainer(Kind.Struct, "{");
        }

        public override void WriteStructEnd()
        {
            EndContainer("}");
        }

        public override void WriteFieldBegin(TField field)
        {
            Context top = contexts.Count > 0 ? contexts.Peek() : null;
            if (top == null || top.Kind != Kind.Struct)
            {
                throw new TProtocolException(TProtocolException.INVALID_DATA, "Field written outside a struct");
            }
            if (top.Count > 0)
            {
                Raw(",");
            }
            top.Count++;
            Raw(Quote(field.Name ?? field.ID.ToString(CultureInfo.InvariantCulture)) + ":");
        }

        public override void WriteFieldEnd()
        {
        }

        public override void WriteFieldStop()
        {
        }

        public override void WriteMapBegin(TMap map)
        {
            BeginContainer(Kind.Map, "{");
        }

        public override void WriteMapEnd()
        {
            EndContainer("}");
        }

        public override void WriteListBegin(TList list)
        {
            BeginContainer(Kind.Array, "[");
        }

        public override void WriteListEnd()
        {
            EndContainer("]");
        }

        public override void WriteBool(bool b)
        {
            Value(b ? "true" : "false", false);
        }

        public override void WriteI32(int i32)
        {
            Value(i32.ToString(CultureInfo.InvariantCulture), false);
        }

        public override void WriteI64(long i64)
        {
            Value(i64.ToString(CultureInfo.InvariantCulture), false);
        }

        public override void WriteDouble(double d)
        {
            if (double.IsNaN(d) || double.IsInfinity(d))
            {
                // JSON has no literal for these; written as strings, as the Thrift JSON protocol does.
                Value(Quote(d.ToString(CultureInfo.InvariantCulture)), true);
            }
            else
            {
                Value(d.ToString("R", CultureInfo.InvariantCulture), false);
            }
        }

        public override void WriteString(string s)
        {
            Value(s == null ? "null" : Quote(s), s != null);
        }

        public override TStruct ReadStructBegin() { throw ReadNotSupported(); }
        public override void ReadStructEnd() { throw ReadNotSupported(); }
        public override TField ReadFieldBegin() { throw ReadNotSupported(); }
        public override void ReadFieldEnd() { throw ReadNotSupported(); }
        public override TMap ReadMapBegin() { throw ReadNotSupported(); }
        public override void ReadMapEnd() { throw ReadNotSupported(); }
        public override TList ReadListBegin() { throw ReadNotSupported(); }
        public override void ReadListEnd() { throw ReadNotSupported(); }
        public override TSet ReadSetBegin() { throw ReadNotSupported(); }
        public override void ReadSetEnd() { throw ReadNotSupported(); }
        public override bool ReadBool() { throw ReadNotSupported(); }
        public override sbyte ReadByte() { throw ReadNotSupported(); }
        public override short ReadI16() { throw ReadNotSupported(); }
        public override int ReadI32() { throw ReadNotSupported(); }
        public override long ReadI64() { throw ReadNotSupported(); }
        public override double ReadDouble() { throw ReadNotSupported(); }
        public override string ReadString() { throw ReadNotSupported(); }

        private static NotSupportedException ReadNotSupported()
        {
            return new NotSupportedException("TSimpleJSONProtocol is write-only");
        }

        // Writes the separator a value needs in the current container; true when the value is a map key.
        private bool BeforeValue()
        {
            if (contexts.Count == 0)
            {
                return false;
            }

            Context top = contexts.Peek();
            switch (top.Kind)
            {
            case Kind.Array:
                if (top.Count > 0)
                {
                    Raw(",");
                }
                top.Count++;
                return false;
            case Kind.Map:
                bool isKey = top.Count % 2 == 0;
                if (isKey && top.Count > 0)
                {
                    Raw(",");
                }
                top.Count++;
                return isKey;
            default:
                return false;
            }
        }

        private void Value(string text, bool isJsonString)
        {
            if (BeforeValue())
            {
                // JSON object keys must be strings.
                Raw(isJsonString ? text : Quote(text));
                Raw(":");
            }
            else
            {
                Raw(text);
            }
        }

        private void BeginContainer(Kind kind, string open)
        {
            if (BeforeValue())
            {
                throw new TProtocolException(TProtocolException.INVALID_DATA, "A struct, list, set or map cannot be a JSON map key");
            }
            Raw(open);
            contexts.Push(new Context { Kind = kind });
        }

        private void EndContainer(string close)
        {
            if (contexts.Count > 0)
            {
                contexts.Pop();
            }
            Raw(close);
            if (contexts.Count == 0)
            {
                // Flushes by itself once the outermost container closes, where Thrift protocols
                // leave Flush to the caller.
                trans.Flush();
            }
        }

        private void Raw(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            trans.Write(bytes, 0, bytes.Length);
        }

        private static string Quote(string s)
        {
            var sb = new StringBuilder(s.Length + 2);
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                case '"': sb.Append("\\\""); break;
                case '\\': sb.Append("\\\\"); break;
                case '\b': sb.Append("\\b"); break;
                case '\f': sb.Append("\\f"); break;
                case '\n': sb.Append("\\n"); break;
                case '\r': sb.Append("\\r"); break;
                case '\t': sb.Append("\\t"); break;
                default:
                    if (c < 0x20)
                    {
                        sb.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        sb.Append(c);
                    }
                    break;
                }
            }
            sb.Append('"');
            return sb.ToString();
        }
    }
}
