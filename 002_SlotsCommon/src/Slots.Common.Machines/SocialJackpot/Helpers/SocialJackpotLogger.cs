/*
 * Holds a message buffer, a size limit of 30 * 1024 characters, a Messages string exposed for
 * reading, and a LogUpdated event that listeners can subscribe to.
 */
using System;
using System.Text;

namespace Slots.Common.Machines.SocialJackpot
{
    public class SocialJackpotLogger
    {
        private const int MaxLogLength = 30 * 1024; //(30kb)
        private readonly StringBuilder _messages = new StringBuilder();

        public event Action<string> LogUpdated;

        public string Messages { get; private set; }

        public void Log(string message)
        {
        }
    }
}
