/*
 * A single static event aggregator tagged "UserStatusEvent" and shared across the process, plus
 * the message type that carries the coin balance.
 */
using Newtonsoft.Json;
using Slots.Common.Lobby.Model.UserInfo;
using System;

namespace Slots.Common.Plugin.Model
{
    public static class UserStausEventModel
    {
        public static readonly EventAggregator Aggregator = new EventAggregator
        {
            Tag = "UserStatusEvent"
        };
    }

    public class UserStatusMessage
    {
        public readonly long _balanceInCoins;

        public UserStatusMessage(double balanceInCoins)
        {
            // Rounds down before narrowing: 1234.9 becomes 1234, and -0.5 becomes -1.
            _balanceInCoins = (long)Math.Floor(balanceInCoins);
        }
    }
}
