/*
 * One bowl milestone setting: its id and threshold.
 */
namespace TelmeRia.Slot.Slot.Slot409.Api.Dto.Progression
{
    public class Slot409BowlConfigurationDto
    {
        public int Id { get; set; }
        public int Threshold { get; set; }
    }
}
