/*
 * Plain data class holding one settable integer slot mode id.
 */
namespace TelmeRia.Slot.Slot.Slot343.Events;

public class Slot343ModeIdEvent 
{
    public int SlotModeId { get; set; } 
}
