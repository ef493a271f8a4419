/*
 * Runs the cash-icon feature for the re-spins base controller. When the base hands over a
 * triggered feature, both the async and the instant paths ignore the passed feature data. Instead
 * they fetch the full set of cash icon entries from the data provider and hand each one to the
 * cash icons processor in turn.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot290.Character;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashStickyIcons;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.TriggerIcon;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.Controllers;

public class Slot290CashIconsFeatureController : Slot290FeatureControllerBase
{
    private readonly Slot290CashIconsDataProvider _dataProvider;
    private readonly ISlot290CashIconsProcessor _cashIconsProcessor;

    public Slot290CashIconsFeatureController(Slot290CharacterStateHolder characterStateHolder,
        Slot290CashIconsDataProvider dataProvider, ISlot290CashIconsProcessor cashIconsProcessor, ISlot290FeatureIconProcessor iconTriggerProcessor,
        string featureType) : base(characterStateHolder, iconTriggerProcessor, featureType)
    {
        _dataProvider = dataProvider;
        _cashIconsProcessor = cashIconsProcessor;
    }

    protected override async Task ProcessFeatureAsync(Slot290IconFeatureDto data, CancellationToken token)
    {
         var cashIconsData = _dataProvider.GetCashIcons();

         // Entries are processed one after another, and each await completes before the next entry
         // starts, so their animations never overlap.
         foreach (var iconData in cashIconsData)
         {
             await _cashIconsProcessor.ProcessIconsAsync(iconData,token); 
         }
    }

    protected override void ProcessFeature(Slot290IconFeatureDto data)
    {
        var cashIconsData = _dataProvider.GetCashIcons();

        foreach (var iconData in cashIconsData)
        {
            _cashIconsProcessor.ProcessIcons(iconData);
        }
    }
}
