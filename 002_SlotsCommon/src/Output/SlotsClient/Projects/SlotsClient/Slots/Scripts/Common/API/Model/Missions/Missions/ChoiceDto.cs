/*
 * Pairs a choice name with the selected value string.
 */
namespace Slots.Common.API.Model.Missions.Missions
{
    public class ChoiceDto
    {
        public string choice;
        public string selectedValue;
    }
}
