/*
 * Slot367 respin enums: the lion respin mode, marked with None as its declared default value, and
 * the scatter prize side.
 */
using System.ComponentModel;

using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot367.Features.Enums
{
    [DefaultValue(Slot367RespinMode.None)]
    public enum Slot367RespinMode
    {
        LeftLion,
        RightLion,

        BothLions,

        None
    }

    public enum Slot367ScatPrizeSide
    {
        [Value("left-prize")]
        LeftPrize,

        /// <summary>
        /// Left shares the underlying value of LeftPrize, so the two compare equal.
        /// </summary>
        Left = LeftPrize,

        [Value("right-prize")]
        RightPrize
    }
}
