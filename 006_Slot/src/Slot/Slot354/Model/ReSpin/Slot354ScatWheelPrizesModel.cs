/*
 * Holds wheel prizes in model form: lists of value and enum-type pairs grouped under string keys,
 * each set through its constructor.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot354.Model.ReSpin
{
    public class Slot354ScatWheelPrizesModel
    {
        public Dictionary<string, List<Slot354WheelPrizesModel>> PrizesModels;

        public Slot354ScatWheelPrizesModel(
            Dictionary<string, List<Slot354WheelPrizesModel>> prizesModels) => PrizesModels = prizesModels;
    }

    public class Slot354WheelPrizesModel
    {
        /// <summary>
        /// Long here, while Slot354PrizeDto.Value in the wire form is an int.
        /// </summary>
        public long Value;
        public WheelPrizeTypeEnum WheelPrizeType;

        public Slot354WheelPrizesModel(long value, WheelPrizeTypeEnum wheelPrizeType)
        {
            Value = value;
            WheelPrizeType = wheelPrizeType;
        }
    }
}
