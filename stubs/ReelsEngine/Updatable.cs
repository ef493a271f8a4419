// Stand-in for the reel engine's per-frame contract (IUpdatable): the slot updates its reel engine, and the other things
// it holds in its update list, once a frame. The reel engine (IReelEngine) is one; the slot's own updatables implement it too.
using Monosyne;

namespace TelmeRia.Shared.Slot.Common.Environment
{
    // Something the slot updates every frame.
    public interface IUpdatable
    {
        void Update(GameTime gameTime);
    }
}
