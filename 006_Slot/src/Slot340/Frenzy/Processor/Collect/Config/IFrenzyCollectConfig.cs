/*
 * Frenzy collect configuration: a collect icon id, durations and delays, a collect holder and a
 * scatter holder pattern, and sound ids for the collect and the scatter respawn.
 */
namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Config;

public interface IFrenzyCollectConfig
{
    int CollectIconId { get; set; }
    int CollectDuration { get; set; }
    int DelayBeforeCollect { get; set; }
    string CollectHolder { get; set; }
    string CollectSoundId { get; set; }
    string ScatterHolderPattern { get; set; }
    int ScatterRespawnDelay { get; set; }
    string ScatterRespawnSoundId { get; set; }
    int FooterWinDuration { get; set; }
}
