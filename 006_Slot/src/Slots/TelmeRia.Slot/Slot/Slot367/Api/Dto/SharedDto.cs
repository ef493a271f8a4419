/*
 * Small Slot367 payloads: an accumulated win, a respin mode with id and name, and a respin win
 * sum.
 */
namespace TelmeRia.Slot.Slot.Slot367.Api.Dto
{
    public class Slot367AccumulatedWin
    {
        public long Value { get; set; }
    }
    
    public class Slot367RespinModeDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
    
    public class Slot367ReSpinWinSum
    {
        public long WinAmount;
    }
}
