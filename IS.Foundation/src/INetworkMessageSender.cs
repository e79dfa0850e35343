using System;

namespace IS.Foundation
{
    /// <summary>
    /// A storage provider that can deliver chat messages to other users; status is the sender's
    /// connection status (an enum of the caller's).
    /// </summary>
    public interface INetworkMessageSender
    {
        void SendNetworkMessage(string fromAddress, string toAddress, string body, Enum status);
    }
}
