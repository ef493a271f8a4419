/*
 * Names the kinds of win line action as one flat enum whose members have implicit values.
 */
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Actions.Lines
{
    /// <summary>
    /// Win line action type.
    /// </summary>
    public enum WinLineActionType
    {
        /// <summary>
        /// Values follow declaration order from 0 (Regular is 0, FreeSpin is 1), so inserting or
        /// reordering members changes the number of every later one.
        /// </summary>
        Regular,
        FreeSpin,
        Scatter,
        ReSpin,
        AutoSpin,
        SpinCharacter,
        SingleLine,
        WinLines,
        Free,
        AllWinLines,
        General,
        EachLine,
        LinesRecreated,
        NoWinLine,
        /// <summary>
        /// AUTOSPIN, AutoSpin and Autospin are three separate members with different values, as are
        /// REGULARSPIN and RegularSpin; a case-sensitive parse of a name matches exactly one of
        /// them.
        /// </summary>
        AUTOSPIN,
        REGULARSPIN,
        FreeSpins,
        Scatters,
        MultiWinAllLines,
        BeginReSpin,
        FreeSpinScatter,
        FreeSpinsTotal,
        SpinTotalMultiEngine,
        Standard,
        Autospin,
        RegularSpin,
        Line,
        AfterSlotStopWithSound,
        AllLinesAnimatorAction,
        Animation,
        Auto,
        BeginReSpins,
        Default,
        IndividualWins,
        NoWin,
        NoWinLines,
        Normal,
        OneByOne,
        OneLineForever,
        RegularSpinLines,
        RegularWin,
        Repeat,
        ScatterGameFreeSpins,
        ScatterLine,
        ScatterPaymentLineLine,
        ShowWinLineOnWinMachineIcon,
        Simple,
        SingleWinLine,
        BeforeMultiplierAnimation,
        Current,
        Starts,
        ShowAllWinLines
    }
}
