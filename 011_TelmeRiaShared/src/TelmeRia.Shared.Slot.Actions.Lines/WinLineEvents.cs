/*
 * Declares WinLineEvents with an empty nested Start type that carries no data.
 */
namespace TelmeRia.Shared.Slot.Actions.Lines
{
    public class WinLineEvents
    {
        public class Start
        {

        }
    }
}
