// Stands in for the game's server: an answer, a status and a Thrift-encoded body (binary protocol, as the
// game's services decode it).
using Lorrorio.SabersEdge.Serialization;
using Thrift.Protocol;

namespace Lorrorio.GameServer
{
    public class ServerResponse
    {
        public const int StatusOk = 200;
        public const int StatusBadRequest = 400;
        public const int StatusUnauthorized = 401;
        /// <summary>
        /// A receipt or token that no store reported as paid.
        /// </summary>
        public const int StatusPaymentRequired = 402;
        public const int StatusNotFound = 404;
        public const int StatusMethodNotAllowed = 405;
        /// <summary>
        /// Not enough currency (the game reads it as insufficient funds, or not enough stones for an
        /// exchange), or a daily reward asked for too soon.
        /// </summary>
        public const int StatusNotAcceptable = 406;
        /// <summary>
        /// Already claimed, bought or at its highest, or not free yet.
        /// </summary>
        public const int StatusConflict = 409;
        /// <summary>
        /// A handler failed; the stand-in logs why.
        /// </summary>
        public const int StatusServerError = 500;

        private ServerResponse(int statusCode, byte[] body)
        {
            StatusCode = statusCode;
            Body = body ?? new byte[0];
        }

        public int StatusCode { get; private set; }

        public byte[] Body { get; private set; }

        public static ServerResponse Ok<T>(T message) where T : TBase
        {
            return new ServerResponse(StatusOk, ThriftSerializer.Encode(message, ThriftFormat.Binary));
        }

        /// <summary>
        /// Success without a body, for calls whose answer the game does not read.
        /// </summary>
        public static ServerResponse Ok()
        {
            return new ServerResponse(StatusOk, null);
        }

        public static ServerResponse Status(int statusCode)
        {
            return new ServerResponse(statusCode, null);
        }
    }
}
