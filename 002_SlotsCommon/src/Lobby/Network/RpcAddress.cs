/*
 * Pairs a server type with an RPC method name, both fixed at construction.
 */
using System;

namespace Slots.Common.Network
{
    public class RpcAddress
    {
        public RpcAddress(ServerType serverType, string rpcMethod)
        {
            ServerType = serverType;
            RpcMethod = rpcMethod;
        }

        public ServerType ServerType { get; private set; }

        public string RpcMethod { get; private set; }

        public override string ToString()
        {
            // The method name prints first, e.g. "spin @ GameService".
            return String.Format("{1} @ {0}", ServerType, RpcMethod);
        }
    }
}
