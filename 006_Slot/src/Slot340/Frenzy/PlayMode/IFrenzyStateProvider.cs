/*
 * Declares boolean queries for frenzy start, frenzy end, frenzy recovery and frenzy in progress.
 */
namespace TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode;

public interface IFrenzyStateProvider
{
    bool IsFrenzyStart();
    bool IsFrenzyEnd();
    bool IsFrenzyRecovery();
    bool IsFrenzy();
}
