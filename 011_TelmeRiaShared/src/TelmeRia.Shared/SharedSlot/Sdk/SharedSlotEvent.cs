namespace TelmeRia.Shared.SharedSlot.Sdk
{
    /// <summary>An event sent to the shared slot's machine: its topic, its name and its JSON payload.</summary>
    public class SharedSlotEvent
    {
        public string Topic { get; }
        public string Name { get; }
        public string Payload { get; }

        public SharedSlotEvent(string topic, string name, string payload)
        {
            Topic = topic;
            Name = name;
            Payload = payload;
        }
    }
}
