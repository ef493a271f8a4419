/*
 * Converts the server's milestone (bowl) data into models. One overload turns the configuration
 * DTO's Bowl list into an Id-to-Threshold dictionary. The other copies the current milestone id
 * and the total of the player's bowl.
 */
using TelmeRia.Slot.Slot.Slot409.Api.Dto.Progression;
using TelmeRia.Slot.Slot.Slot409.Model.Progression;

namespace TelmeRia.Slot.Slot.Slot409.Providers.Convertors
{
    public class Slot409BowlConvertor
    {
        public Slot409MilestonesConfigurationModel Convert(Slot409MilestonesConfigurationDto milestonesConfigurationDto)
        {
            var milestonesConfigurationDtoModel = new Slot409MilestonesConfigurationModel();
            
            milestonesConfigurationDtoModel.ThresholdById = new System.Collections.Generic.Dictionary<int, int>();

            foreach (var dtoModel in milestonesConfigurationDto.Bowl)
            {
                // Dictionary.Add throws ArgumentException on a repeated key, so every Bowl entry
                // must carry a distinct Id.
                milestonesConfigurationDtoModel.ThresholdById.Add(dtoModel.Id, dtoModel.Threshold);
            }

            return milestonesConfigurationDtoModel;
        }
        
        public Slot409MilestoneModel Convert(Slot409MilestoneDto dto)
        {
            if (dto == null)
            {
                // When the response has no milestone data, the caller gets the shared Default
                // model rather than null.
                return Slot409MilestoneModel.Default;
            }

            var modelBowlInfo = new Slot409BowlModel
            {
                CurrentMilestoneId = dto.Bowl.CurrentMilestoneId,
                Total = dto.Bowl.Total
            };

            return new Slot409MilestoneModel
            {
                Bowl = modelBowlInfo
            };
        }
    }
}
