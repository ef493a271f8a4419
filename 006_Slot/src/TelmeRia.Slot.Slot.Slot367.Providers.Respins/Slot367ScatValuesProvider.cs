/*
 * Turns the scatter icon DTO into Slot367ScatValues. Each icon entry yields one value, pairing a
 * prize-per-side dictionary with a grid point parsed from the entry's key.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot367.Features.Enums;
using TelmeRia.Slot.Slot.Slot367.Model;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot367.Providers.Respins
{
    public class Slot367ScatValuesProvider : ISlot367ScatValuesProvider
    {
        public Slot367ScatValues Convert(Slot367ScatIconsDto dto)
        {
            var scatValues = new List<Slot367ScatValue>();
            foreach (KeyValuePair<string, List<Slot367ScatterIconValueDto>> icon in dto.Icons)
            {
                scatValues.Add(new Slot367ScatValue(GetPrizeByType(icon.Value), ConvertToPosition(icon.Key)));
            }

            return new Slot367ScatValues(scatValues);
        }

        /// <summary>
        /// Each name is parsed to a prize side, and unknown names become LeftPrize. Dictionary.Add
        /// throws if two entries of one icon resolve to the same side, including two unknown names.
        /// </summary>
        private Dictionary<Slot367ScatPrizeSide, long> GetPrizeByType(
            List<Slot367ScatterIconValueDto> scatIconValue)
        {
            var prize = new Dictionary<Slot367ScatPrizeSide, long>();

            foreach (var iconValueDto in scatIconValue)
            {
                prize.Add(
                    iconValueDto.Name.ParseValuedEnum(Slot367ScatPrizeSide.LeftPrize),
                    (long)iconValueDto.Value);
            }

            return prize;
        }

        /// <summary>
        /// The key is split on underscores; the second and third pieces become x and y, and the
        /// first is ignored. For example, "k_2_1" gives (2, 1). A key with fewer than three pieces
        /// throws IndexOutOfRangeException, and a non-numeric piece throws FormatException.
        /// </summary>
        private Monosyne.Point ConvertToPosition(string position)
        {
            var splittedPosition = position.Split('_');
            var x = int.Parse(splittedPosition[1]);
            var y = int.Parse(splittedPosition[2]);

            return new Monosyne.Point(x, y);
        }
    }
}
