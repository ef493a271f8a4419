/*
 * Per-bottle input for Slot349ProgressController: when Update is false the bottle is not animated,
 * and Checkpoint is truncated to an int.
 */
namespace TelmeRia.Slot.Slot.Slot349.Api.Dto.Spin
{
    public class Slot349BottleProgressDto
    {
        public readonly bool Update;
        public readonly float Checkpoint;

        public Slot349BottleProgressDto(bool update, float checkpoint)
        {
            Update = update;
            Checkpoint = checkpoint;
        }
    }
}
