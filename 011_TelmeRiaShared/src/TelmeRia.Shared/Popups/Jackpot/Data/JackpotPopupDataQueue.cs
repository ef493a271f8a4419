/*
 * First-in, first-out store of jackpot popup data shared within a lifetime scope.
 */
using System.Collections.Generic;
using Monosyne.Ext;

namespace TelmeRia.Shared.Popups.Jackpot.Data
{
    public class JackpotPopupDataQueue
    {
        private Queue<JackpotPopupDto> _jackpots;

        public JackpotPopupDataQueue()
        {
            _jackpots = new Queue<JackpotPopupDto>();
        }

        public void Put(JackpotPopupDto dto)
        {
            _jackpots.Enqueue(dto);
        }

        public JackpotPopupDto Get()
        {
            // Removes the oldest entry; unlike Peek, Queue.Dequeue throws
            // InvalidOperationException when the queue is empty.
            return _jackpots.Dequeue();
        }

        public JackpotPopupDto Peek()
        {
            // An empty queue yields null, which callers use as the signal to stop.
            if (_jackpots.IsNullOrEmpty())
                return null;
            return _jackpots.Peek();
        }
    }
}
