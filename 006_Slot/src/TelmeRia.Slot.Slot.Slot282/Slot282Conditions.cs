/*
 * Condition-key constants whose values equal their own names, so IsFreeSpinsStart is the
 * "IsFreeSpinsStart" key used at registration.
 */
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using Monosyne;
using Monosyne.Scene.V3;
namespace TelmeRia.Slot.Slot.Slot282
{
    public class Slot282Conditions
    {
        public const string IsStackedIcons = nameof(IsStackedIcons);
        public const string IsFreeSpinsStart = nameof(IsFreeSpinsStart);
    }
}
