/*
 * Round-trips a sample ActiveSubscriptionInfo through ThriftSerializer in binary and JSON form.
 * Checks that cut-off input raises DecodeFailedException and that SimpleJson output names its
 * fields. Also checks that an unknown format value is refused. Binary input is decoded from bytes,
 * JSON input from a string.
 */
namespace Game.Tests.Data
{
    using System;
    using System.Linq;
    using Lorrorio.SabersEdge.Data;
    using Lorrorio.SabersEdge.Serialization;
    using Xunit;

    public class ThriftSerializerTests
    {
        /// <summary>
        /// Every field has a non-default value, so a field lost in transit and decoded as its
        /// default fails the comparison. Duration has a fractional part, so a double that came back
        /// truncated to a whole number also fails.
        /// </summary>
        private static ActiveSubscriptionInfo Sample()
        {
            return new ActiveSubscriptionInfo
            {
                DayIndex = 3,
                DayCount = 30,
                Duration = 2592000.5,
                SubscriptionId = "vip_monthly",
                NextDayTimestamp = 1700086400,
                FirstDayTimestamp = 1699827200,
            };
        }

        /// <summary>
        /// Compares field by field, so the test does not rely on the type's own equality.
        /// </summary>
        private static void AssertSame(ActiveSubscriptionInfo expected, ActiveSubscriptionInfo actual)
        {
            Assert.Equal(expected.DayIndex, actual.DayIndex);
            Assert.Equal(expected.DayCount, actual.DayCount);
            Assert.Equal(expected.Duration, actual.Duration);
            Assert.Equal(expected.SubscriptionId, actual.SubscriptionId);
            Assert.Equal(expected.NextDayTimestamp, actual.NextDayTimestamp);
            Assert.Equal(expected.FirstDayTimestamp, actual.FirstDayTimestamp);
        }

        [Fact]
        public void BinaryAndJsonRoundTripKeepEveryField()
        {
            var original = Sample();

            var binary = ThriftSerializer.Encode(original, ThriftFormat.Binary);
            AssertSame(original, ThriftSerializer.Decode<ActiveSubscriptionInfo>(binary));

            // Encode returns bytes in every format; the JSON bytes are read as UTF-8 text so the
            // string overload of Decode is the one exercised.
            var json = System.Text.Encoding.UTF8.GetString(ThriftSerializer.Encode(original, ThriftFormat.Json));
            AssertSame(original, ThriftSerializer.Decode<ActiveSubscriptionInfo>(json));
        }

        [Fact]
        public void CutOffBufferThrowsDecodeFailed()
        {
            var binary = ThriftSerializer.Encode(Sample(), ThriftFormat.Binary);
            var json = System.Text.Encoding.UTF8.GetString(ThriftSerializer.Encode(Sample(), ThriftFormat.Json));

            // Half the binary buffer makes the reader run past the end. The serializer wraps the
            // Thrift transport error as the inner exception of DecodeFailedException.
            var error = Assert.Throws<DecodeFailedException>(() => ThriftSerializer.Decode<ActiveSubscriptionInfo>(binary.Take(binary.Length / 2).ToArray()));
            Assert.IsType<Thrift.Transport.TTransportException>(error.InnerException);
            // Dropping the last three characters of the JSON text fails the same way.
            Assert.Throws<DecodeFailedException>(() => ThriftSerializer.Decode<ActiveSubscriptionInfo>(json.Substring(0, json.Length - 3)));
        }

        [Fact]
        public void SimpleJsonNamesTheFieldsAndOtherFormatsAreRefused()
        {
            var text = System.Text.Encoding.UTF8.GetString(ThriftSerializer.Encode(Sample(), ThriftFormat.SimpleJson));
            using (var document = System.Text.Json.JsonDocument.Parse(text))
            {
                Assert.Equal("vip_monthly", document.RootElement.GetProperty("SubscriptionId").GetString());
            }

            // An arbitrary value cast to ThriftFormat is refused with NotSupportedException.
            Assert.Throws<NotSupportedException>(() => ThriftSerializer.Encode(Sample(), (ThriftFormat)42));
        }
    }
}
