/*
 * Pushes the provider's current fake reels into the first icon enumerator of the multi-engine set.
 */
using System.Linq;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FakeReels;

namespace TelmeRia.Slot.Slot.Slot409.FakeReels;

public class Slot409FakeReelsController : IFakeReelsController
{
    private readonly IMultiEngineIconEnumerators _iconEnumerators;
    private readonly IFakeReelsProvider _fakeReelsProvider;

    public Slot409FakeReelsController(IFakeReelsProvider fakeReelsProvider,
        IMultiEngineIconEnumerators iconEnumerators)
    {
        _fakeReelsProvider = fakeReelsProvider;
        _iconEnumerators = iconEnumerators;
    }

    public void UpdateFakeReels()
    {
        // Only the first enumerator is updated, through the provider's parameterless overload, and
        // an empty enumerator list makes First throw InvalidOperationException.
        _iconEnumerators.IconEnumerators.First().SetSpinedReels(_fakeReelsProvider.GetFakeReels());
    }
}
