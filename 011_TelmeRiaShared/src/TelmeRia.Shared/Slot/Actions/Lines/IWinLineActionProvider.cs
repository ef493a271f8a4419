using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Actions.Lines
{
    /// <summary>
    /// Win line action type.
    /// </summary>
    public enum WinLineActionType
    {
        Regular,
        FreeSpin,
        Scatter,
        ReSpin,
        AutoSpin,
        AllWinLines,
        General,
        EachLine,
        LinesRecreated,
        NoWinLine
    }
}
