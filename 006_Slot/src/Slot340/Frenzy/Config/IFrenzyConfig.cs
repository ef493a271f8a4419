/*
 * Frenzy configuration holding a trigger icon id, an engine index, a slot mode id and an end
 * delay.
 */
namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Config;

public interface IFrenzyConfig
{
    int TriggerIconId { get; set; }
    int EngineIndex { get; set; }
    int SlotModeId { get; set; }
    int EndFrenzyDelay { get; set; }
}
