using System.Collections.Generic;
using Monosyne;

namespace TelmeRia.Shared.Slot.Common.Environment
{
    // Something the slot updates every frame.
    public interface IUpdatable
    {
        void Update(GameTime gameTime);
    }

    // The slot's list of things updated every frame.
    public interface IUpdatableCollection
    {
        List<IUpdatable> UpdateList { get; }
    }
}
