// Stand-in for the maker's MinigameEngine library: the messages that a mini-game plugin and the engine exchange
// (MinigameEngine.Infrastructure.Messaging: the message interfaces, the selection and round-ready event args;
// MinigameEngine.Core.Messaging: the round and next-round messages). A round message carries its result, the
// values the round's scene shows (SetValue/GetValue) and the selection it answers.
using System;
using System.Collections.Generic;

namespace MinigameEngine.Infrastructure.Messaging
{
    /// <summary>What a message tells the engine.</summary>
    public enum MessageResult
    {
        OK,
        Incompleted,
        Continue,
        IdleAnimation,
        Error
    }

    public interface IMessageCore
    {
        string Name { get; set; }
        MessageResult Result { get; set; }
    }

    /// <summary>A message of the game as a whole (its end).</summary>
    public interface IGameMessage : IMessageCore
    {
    }

    public interface IRoundMessage : IGameMessage
    {
        long TotalWin { get; set; }
        int Picks { get; set; }
        int SelectedValue { get; set; }
        SelectionEventArgs SelectionArgs { get; set; }
        bool IsRestore { get; set; }
        List<object> AllValues { get; set; }
        IDictionary<string, object> Values { get; }
        void SetValue(string key, object value);
        T GetValue<T>(string key);
    }

    /// <summary>Starts a round (RoundId) with its first round message.</summary>
    public interface INextRoundMessage : IMessageCore
    {
        int RoundId { get; }
        IRoundMessage RoundMessage { get; }
        bool IsRestore { get; set; }
    }

    /// <summary>The player picked an item of the round: its index, and the value sent to the server for it.</summary>
    public class SelectionEventArgs : EventArgs
    {
        public SelectionEventArgs(int index, int valueToServer)
        {
            Index = index;
            ValueToServer = valueToServer;
        }

        public int Index { get; }
        public int ValueToServer { get; }

        /// <summary>The indexes that a restored selection stands for.</summary>
        public List<int> RestoredIndex { get; } = new List<int>();
    }

    /// <summary>A round is shown and waits for the player.</summary>
    public class RoundReadyEventArgs : EventArgs
    {
        public RoundReadyEventArgs(int roundIndex) { RoundIndex = roundIndex; }
        public int RoundIndex { get; }
    }
}

namespace MinigameEngine.Core.Messaging
{
    using MinigameEngine.Infrastructure.Messaging;

    public class RoundMessage : IRoundMessage
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public RoundMessage(MessageResult result) { Result = result; }

        public string Name { get; set; }
        public MessageResult Result { get; set; }
        public long TotalWin { get; set; }
        public int Picks { get; set; }
        public int SelectedValue { get; set; }
        public SelectionEventArgs SelectionArgs { get; set; }
        public bool IsRestore { get; set; }
        public List<object> AllValues { get; set; } = new List<object>();
        public IDictionary<string, object> Values => _values;

        public void SetValue(string key, object value) { _values[key] = value; }

        public T GetValue<T>(string key) => _values.TryGetValue(key, out var value) && value is T typed ? typed : default(T);
    }

    public class NextRoundMessage : INextRoundMessage
    {
        public NextRoundMessage(int roundId, IRoundMessage roundMessage)
        {
            RoundId = roundId;
            RoundMessage = roundMessage;
            Result = MessageResult.OK;
        }

        public string Name { get; set; }
        public MessageResult Result { get; set; }
        public int RoundId { get; }
        public IRoundMessage RoundMessage { get; }
        public bool IsRestore { get; set; }
    }
}
