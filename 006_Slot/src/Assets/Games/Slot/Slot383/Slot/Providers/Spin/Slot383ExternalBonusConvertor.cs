/*
 * Copies a server wheel start DTO into a new wheel model: the name, the total and current
 * counters, and one new wedge model per DTO wedge. Wedges keep the DTO's order, and each gets its
 * own newly built prize model.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.Spin.Wheel;
using TelmeRia.Slot.Slot.Slot383.ExternalBonus.Model;

namespace TelmeRia.Slot.Slot.Slot383.Providers.Spin
{
    public class Slot383ExternalBonusConvertor
    {
        public Bonus383WheelModel Convert(Slot383WheelStartDto startDto)
        {
            var wheelModel = new Bonus383WheelModel
            {
                WheelName = startDto.WheelName,
                TotalCounter = startDto.TotalCounter,
                CurrentCounter = startDto.CurrentCounter,
                Wedges = new List<Bonus383WheelWedgeModel>()
            };

            foreach (var wedge in startDto.Wedges)
            {
                var wedgeModel = new Bonus383WheelWedgeModel
                {
                    WedgeId = wedge.WedgeId,
                    Disabled = wedge.Disabled,
                    Prize = new Bonus383WheelPrizeModel { PrizeType = wedge.Prize.PrizeType, Value = wedge.Prize.Value },
                };
                
                // The wedge list is created fresh on each call, so the returned models never share
                // a wedge list.
                wheelModel.Wedges.Add(wedgeModel);
            }

            return wheelModel;
        }
    }
}
