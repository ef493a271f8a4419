/*
 * Bingo ticket data as received. A ticket holds its cells, type and state strings, a multiplier,
 * an average bet and a list of random events. Each cell has a position, a value, a crossed flag
 * and a type. Each event has a type string, a list of cell positions, a multiplier, a progress
 * count and an initialTicket flag.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine
{
    public class BingoTicket
    {
        public int id { get; set; }
        public IList<BingoCell> cells { get; set; }
        public string ticketType { get; set; }
        public string ticketState { get; set; }
        public double multiplier { get; set; }
        public double averageBet { get; set; }
        public IList<RandomEvent> bingoEventMessages { get; set; }       
    }   
    
    public class BingoCell
    {
        public int position { get; set; }
        public int value { get; set; }
        public bool crossed { get; set; }
        public string type { get; set; }
    }
    
    public class RandomEvent
    {
        public string randomEventType { get; set; }
        public bool initialTicket { get; set; }
        public System.Collections.Generic.IList<int> positions { get; set; }
        public double multiplier { get; set; }
        public int progress { get; set; }
    }
}
