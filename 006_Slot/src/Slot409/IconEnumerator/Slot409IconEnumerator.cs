/*
 * Icon enumerator that passes through the base enumerator's icons but turns the empty scatter icon
 * into a random pick from all scatter icons.
 */
using TelmeRia.Slot.Slot.Slot409.Configs;
using Monosyne.Ext.Utils;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot409.IconEnumerator
{
    internal class Slot409IconEnumerator : DefaultIconEnumerator
    {
        private readonly Slot409IconsConfig _iconsConfig;

        public Slot409IconEnumerator(int reelCount, int lineCount, Slot409IconsConfig iconsConfig) 
            : base(reelCount, lineCount)
        {
            _iconsConfig = iconsConfig;
        }

        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            var icon = base.GetNext(reelIndex, enumerationIndex);

            // Icons other than EmptyScatIcon come back unchanged. Each EmptyScatIcon draws a fresh
            // random scatter, so the same position can yield different scatters on repeated calls.
            return icon != _iconsConfig.EmptyScatIcon 
                ? icon
                : _iconsConfig.AllScatIcons.RandomElement();
        }
    }
}
