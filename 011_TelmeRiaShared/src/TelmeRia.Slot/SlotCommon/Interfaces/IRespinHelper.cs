/*
 * Reports whether the engine at a given index is a respin engine.
 */
namespace TelmeRia.Slot.Interfaces;

public interface IRespinHelper
{
    bool IsRespinEngine(int index);
}
