/*
 * Declares lookups of a collectable icon's view state name and price by drawable index.
 */
using System;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Controller.Provider;

public interface ICollectableFrenzyIconViewProvider
{
    String GetState(int drawableIndex);
    
    long GetPrice(int drawableIndex);
}
