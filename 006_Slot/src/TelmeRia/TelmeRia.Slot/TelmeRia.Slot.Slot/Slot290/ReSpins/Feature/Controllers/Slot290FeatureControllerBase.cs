/*
 * Shared flow for re-spin feature controllers, each tagged with the feature type string it was
 * built with. ProcessAsync switches the character to its win state, awaits the feature icon
 * processor, then awaits the subclass's ProcessFeatureAsync. Process is the sync counterpart,
 * which leaves the character unchanged. Subclasses may override Process.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot290.Character;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.TriggerIcon;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.Controllers
{
    public abstract class Slot290FeatureControllerBase : ISlot290FeatureController
    {
        public string Type { get; }

        protected readonly Slot290CharacterStateHolder CharacterStateHolder;
        private readonly ISlot290FeatureIconProcessor _iconTriggerProcessor;

        public Slot290FeatureControllerBase(Slot290CharacterStateHolder characterStateHolder, 
            ISlot290FeatureIconProcessor iconTriggerProcessor,
            string featureType)
        {
            CharacterStateHolder = characterStateHolder;
            _iconTriggerProcessor = iconTriggerProcessor;
            Type = featureType;
        }

        public async Task ProcessAsync(Slot290IconFeatureDto data, CancellationToken token)
        {
            // Called synchronously before any await, so the character state changes before the
            // icon is processed.
            CharacterStateHolder.ToReSpinWin();
            await _iconTriggerProcessor.ProcessFeatureIconAsync(data, token);
            await ProcessFeatureAsync(data, token);
        }

        public virtual void Process(Slot290IconFeatureDto data)
        {
            // The sync path has no character win transition.
            _iconTriggerProcessor.ProcessFeatureIcon(data);
            ProcessFeature(data);
        }

        protected abstract Task ProcessFeatureAsync(Slot290IconFeatureDto data, CancellationToken token);
        protected abstract void ProcessFeature(Slot290IconFeatureDto data);
    }
}
