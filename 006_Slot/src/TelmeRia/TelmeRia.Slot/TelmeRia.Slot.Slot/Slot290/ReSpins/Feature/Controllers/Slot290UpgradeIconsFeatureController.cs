/*
 * Applies the icon upgrade feature during re-spins. The async path refreshes the paytable, the
 * fake reels and the current reel set, in that order. It then clears the idle synchronizer and
 * restyles icons with the color from the actual paytable state. The main sticky icon at (0, 0) is
 * updated first and its node becomes the one the idle observer follows. Next, every sticky icon
 * under a non-feature cell of the current view is updated and registered with the synchronizer.
 * All of this work is synchronous, and the sync path adds nothing to the base flow.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot290.Character;
using TelmeRia.Slot.Slot.Slot290.Config.ReSpinFeature;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.Upgrade;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Icon;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Paytable;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Synchronization;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.TriggerIcon;
using TelmeRia.Shared.Slot.FakeReels;
using Monosyne;
using Monosyne.Scene.V3;


namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.Controllers
{
    public class Slot290UpgradeIconsFeatureController : Slot290FeatureControllerBase
    {
        private readonly Slot290UpdateCurrentReelSetController _reelSetController;
        private readonly Slot290NodeIdleEventObserver _syncObserver;
        private readonly Slot290IconIdleSynchronizer _iconSynchronizer;
        private readonly Slot290StickyIconsHolder _stickyIconsHolder;
        private readonly Slot290PaytableControler _paytableControler;
        private readonly Slot290PaytableStateProvider _stateProvider;
        private readonly Slot290ReSpinFeatureConfig _featureConfig;
        private readonly IFakeReelsController _fakeReelsController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot290UpgradeIconsFeatureController(Slot290UpdateCurrentReelSetController reelSetController,
            Slot290NodeIdleEventObserver syncObserver,
            Slot290IconIdleSynchronizer iconSynchronizer,
            Slot290CharacterStateHolder characterStateHolder,
            Slot290StickyIconsHolder stickyIconsHolder,
            Slot290PaytableControler paytableControler,
            Slot290ReSpinFeatureConfig featureConfig,
            IFakeReelsController fakeReelsController,
            IResponseProvider<SpinResponse> responseProvider, 
            ISlot290FeatureIconProcessor iconTriggerProcessor, 
            string featureType,
            Slot290PaytableStateProvider stateProvider)
            : base(characterStateHolder, iconTriggerProcessor, featureType)
        {
            _reelSetController = reelSetController;
            _syncObserver = syncObserver;
            _iconSynchronizer = iconSynchronizer;
            _stickyIconsHolder = stickyIconsHolder;
            _paytableControler = paytableControler;
            _featureConfig = featureConfig;
            _fakeReelsController = fakeReelsController;
            _responseProvider = responseProvider;
            _stateProvider = stateProvider;
        }

        /// <summary>
        /// Not async: all work runs synchronously and an already-completed task is returned.
        /// </summary>
        protected override Task ProcessFeatureAsync(Slot290IconFeatureDto data, CancellationToken token)
        {
            _paytableControler.Update();
            _fakeReelsController.UpdateFakeReels();
            _reelSetController.Update();

            // Cleared before UpdateIcons re-registers nodes, so the synchronizer holds only icons
            // restyled in this pass.
            _iconSynchronizer.ClearItems();
            UpdateAllWithoutFeatureIcons();

            return Task.CompletedTask;
        }

        protected override void ProcessFeature(Slot290IconFeatureDto data)
        {
        }

        private void UpdateAllWithoutFeatureIcons()
        {
            // The state is read after the three updates in ProcessFeatureAsync.
            var state = _stateProvider.GetActualState();

            UpdateMainIcon(state.Color);
            UpdateIcons(state.Color);
        }

        private void UpdateMainIcon(string color)
        {
            var mainIcon = _stickyIconsHolder.GetIcon(new Point(0, 0));
            
            var control = mainIcon.Value as Slot290ReSpinsStickyIconUiControl;
            // The color comes from the paytable state, and the height and width from the holder's
            // key for this icon.
            control.Update(color, mainIcon.Key.Height, mainIcon.Key.Width);
            // The main icon is given to the observer rather than to the synchronizer used for the
            // other icons.
            _syncObserver.UpdateObservableNode(control.Node);
        }

        private void UpdateIcons(string color)
        {
            // Flattens the view into cells, drops those whose DrawableIndex appears in
            // FeatureIconMapping, and maps the rest to Point(Reel, Line).
            var positionList = _responseProvider.Current.ViewReels
                .Process(i => i)
                .Where(i => !_featureConfig.FeatureIconMapping.ContainsKey(i.DrawableIndex))
                .Select(i => new Point(i.Reel, i.Line))
                .ToList();

            var premutationTower = _stickyIconsHolder.GetIcons(positionList);

            foreach (var icon in premutationTower)
            {
                var control = icon.Value as Slot290ReSpinsStickyIconUiControl;

                // Entries whose control is not a Slot290ReSpinsStickyIconUiControl are skipped.
                if (control != null)
                {
                    control.Update(color, icon.Key.Height, icon.Key.Width);
                    _iconSynchronizer.Synchronise(control.Node);
                }
            }
        }
    }
}
