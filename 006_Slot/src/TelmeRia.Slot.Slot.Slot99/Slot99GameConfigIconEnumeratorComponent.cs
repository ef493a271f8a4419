/*
 * Prepares the icon enumerator with spun and initial reels. It applies the Slot99 free-spin icon
 * remap to the initial reels first.
 */
using TelmeRia.Slot.Slot.Slot99.Response;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot99;

internal class Slot99GameConfigIconEnumeratorComponent : GameConfigIconEnumeratorComponent
{
    private readonly Slot99ResponseProcessor _responseProcessor;
    
    public Slot99GameConfigIconEnumeratorComponent(Slot99ResponseProcessor responseProcessor) : base()
    {
        _responseProcessor = responseProcessor;
    }

    protected override void PrepareEnumerator()
    {
        _iconEnumerator.SetSpinedReels(GetSpinedReels);

        var initialReels = GetInitialReels;

        // A game restored in free spins gets the same id shift that spin responses receive, before
        // the reels are handed over.
        if (_responseWrapper.REStartGameResponse.CurrentFreeSpins > 0)
        {
            _responseProcessor.ChangeIcons(initialReels);
        }

        _iconEnumerator.SetInitialReels(initialReels);
    }
}
