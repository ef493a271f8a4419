/*
 * Frenzy countdown configuration: node ids for the holder, the text and the ticking sound, a timer
 * format, an alert threshold, and state names for default, alert and expired display.
 */
namespace TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Config;

public interface IFrenzyCountdownConfig
{
    string CountdownHolderNodeId { get; set; }
    string CountdownTextNodeId { get; set; }
    string CountdownTimerFormat { get; set; }
    int CountdownAlertThreshold { get; set; }
    string CountdownDefaultState { get; set; }
    string CountdownAlertState { get; set; }
    string CountdownExpiredState { get; set; }
    string CountdownTickingSoundNodeId { get; set; }
}
