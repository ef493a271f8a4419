/*
 * Slot286 jackpot popup reused for Slot363, with the automatic close time set to 5000
 * milliseconds.
 */
using System;
using TelmeRia.Slot.Slot.Slot286.Popups.Jackpot;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot363.Jackpot
{
    public class Slot363JackpotPopup : Slot286JackpotPopup
    {
        protected override TimeSpan AutoCloseTime { get; } = TimeSpan.FromMilliseconds(5000);

        public Slot363JackpotPopup(ContainerNode node) : base(node)
        {
        }
    }
}
