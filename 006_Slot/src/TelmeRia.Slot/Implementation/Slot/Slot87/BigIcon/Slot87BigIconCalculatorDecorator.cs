/*
 * Wraps another big-icon calculator and renumbers the icon IDs it returns. IDs listed in
 * Slot87Constants.DubleIcons are first lowered by 11, and every ID is then raised by 1. IsBigIcons
 * is passed straight through.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Components.BigIcon;
using TelmeRia.Slot.Components.BigIcon.Calculator;

namespace TelmeRia.Slot.Slot.Slot87.BigIcon
{
    public class Slot87BigIconCalculatorDecorator:IBigIconCalculator
    {
        private readonly IBigIconCalculator _decoreeBigIconCalculator;

        public Slot87BigIconCalculatorDecorator(IBigIconCalculator decoreeBigIconCalculator)
        {
            this._decoreeBigIconCalculator = decoreeBigIconCalculator;
        }

        public IEnumerable<BigIconDto> GetIcons()
        {
            // ToList materializes the inner results once, so the renumbered objects are the same
            // ones returned. Reassigning Id through the loop variable requires BigIconDto to be a
            // reference type.
            var baseBigIconsDto = this._decoreeBigIconCalculator.GetIcons().ToList();

            foreach (var baseBigIconDto in baseBigIconsDto)
            {
                baseBigIconDto.Id = this.GetCorrectedIconIndex(baseBigIconDto.Id);
            }

            return baseBigIconsDto;
        }

        public bool IsBigIcons() => this._decoreeBigIconCalculator.IsBigIcons();

        private int GetCorrectedIconIndex(int iconIndex)
        {
            // If 14 were in DubleIcons, it would become 3 and then 4. An ID of 2 that is not
            // listed becomes 3.
            var firstIconIndex = Slot87Constants.DubleIcons.Contains(iconIndex)
                ? iconIndex - 11
                : iconIndex;
            return firstIconIndex + 1;
        }
    }
}
