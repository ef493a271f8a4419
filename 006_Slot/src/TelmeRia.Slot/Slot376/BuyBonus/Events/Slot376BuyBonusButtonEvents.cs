/*
 * Declares empty marker types whose only content is their type identity, grouped under one
 * container class.
 */
namespace TelmeRia.Slot.Slot.Slot376.BuyBonus.Events;

public class Slot376BuyBonusButtonEvents
{
    public class Lock
    {
    }

    public class Unlock
    {
    }
}
