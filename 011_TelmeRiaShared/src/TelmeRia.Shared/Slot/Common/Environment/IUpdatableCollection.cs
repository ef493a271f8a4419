using System.Collections.Generic;
using Monosyne;

namespace TelmeRia.Shared.Slot.Common.Environment
{
    // Something the slot updates every frame: IUpdatable, which the reel engine is, stands beside the reel engine
    // (stubs/ReelsEngine/Updatable.cs).

    // The slot's list of things updated every frame.
    public interface IUpdatableCollection
    {
        List<IUpdatable> UpdateList { get; }
    }
}
