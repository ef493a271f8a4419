/*
 * Outcome of one pick: item, reward, resulting position, whether that position was valid, and
 * whether the bonus finished.
 */
namespace TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus
{
    public class Slot384PickBonusSelectionDto
    {
        public string CurrentPosition { get; set; }

        public Slot384PickItem PickItem { get; set; }

        public Slot384PickItemReward Reward { get; set; }

        public bool ValidPosition { get; set; }

        public bool Finished { get; set; }
    }
}
