using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Services
{
    /// <summary>
    /// Outcome of a sign-in. The server's account, profile, inventory and time are set only with
    /// Success.
    /// </summary>
    public class LoginData
    {
        public AuthenticationServiceResult Result { get; set; }
        public ServerAccount ServerAccount { get; set; }
        public ServerProfile ServerProfile { get; set; }
        public List<ServerItem> ServerItemInventory { get; set; }
        /// <summary>
        /// Server time as an ISO 8601 string.
        /// </summary>
        public string ServerTimeISO { get; set; }
    }
}
