/*
 * Picks a random message index for a notification, avoiding the index used last time for the same
 * message type. It records the pick per type and writes it one-based into the message's P1.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Slots.Common.Notifications.Local
{
    public class LocalNotificationMessageIndexProvider
    {
        public const int MaximumRepeatCount = 10;
        
        private readonly Random _random = new Random();
        private readonly Dictionary<LocalMessageType, int> _prevIndexes = new Dictionary<LocalMessageType, int>();

        public int GetNextIndex(LocalNotificationMessage msg, int prevUsedIndex = -1)
        {
            var all = Enumerable.Range(0, msg.Messages.Length).ToList();

            // A non-negative prevUsedIndex overrides the remembered index; -1 means none, and
            // removing -1 changes nothing.
            var prevIndex = prevUsedIndex >= 0
                ? prevUsedIndex
                : _prevIndexes.ContainsKey(msg.MessageType)
                    ? _prevIndexes[msg.MessageType]
                    : -1;

            all.Remove(prevIndex);

            // With three messages and previous index 1, the pick comes from 0 or 2; with one
            // message or none, the list is empty and 0 is returned.
            var randomIndex = all.Count > 0 ? all[_random.Next(all.Count)] : 0;
            _prevIndexes[msg.MessageType] = randomIndex;
            msg.P1 = (randomIndex + 1).ToString();


            return randomIndex;
        }
    }
}
