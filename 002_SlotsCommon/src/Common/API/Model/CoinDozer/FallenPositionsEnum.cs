/*
 * Three fallen positions, Left, Right and Bottom, each tagged with its name in upper case; Left is
 * 0.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.CoinDozer
{
    public enum FallenPositionsEnum
    {
        [Value("LEFT")]                         Left,
        [Value("RIGHT")]                        Right,
        [Value("BOTTOM")]                       Bottom
    }
}
