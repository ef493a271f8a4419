/*
 * Drives the scatter fly-out effect. Slot409ScatDataProvider finds the scatter cells in the
 * current spin model's view reels. Slot409ScatController maps each scatter to a flat position
 * using the SpinResponse view reels, and to a color name using the scatter-color config. It then
 * hands both to Slot409SingleScatController, either firing events at once through Fly or building
 * one parallel action through GetFlyAction.
 */
using System.Linq;
using Monosyne.Actions.Interval;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot409.Configs;

namespace TelmeRia.Slot.Slot.Slot409.ScatLogic
{
    public class Slot409ScatController
    {
        private readonly Slot409IconsConfig _iconsConfig;
        private readonly Slot409SingleScatController _singleScatController;
        private readonly Slot409ScatDataProvider _scatDataProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot409ScatController(
            Slot409IconsConfig iconsConfig,
            Slot409SingleScatController singleScatController,
            Slot409ScatDataProvider scatDataProvider,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _iconsConfig = iconsConfig;
            _singleScatController = singleScatController;
            _scatDataProvider = scatDataProvider;
            _responseProvider = responseProvider;
        }

        /// <summary>
        /// The lookup is rebuilt on every call, so it always reflects the config as it is now. A
        /// scatter whose symbol id belongs to no color throws KeyNotFoundException.
        /// </summary>
        public void Fly()
        {
            var reverseLookup = CreateReverseLookup(_iconsConfig.ScatIconsByColor);
            foreach (var scatter in _scatDataProvider.GetScatters())
            {
                // Scatters come from the spin model, but positions come from the SpinResponse
                // provider, so both must describe the same spin.
                var position = _responseProvider.Current.ViewReels.GetPosition(scatter.Reel, scatter.Line);
                _singleScatController.Fly(position, reverseLookup[scatter.DrawableIndex]);
            }
        }

        /// <summary>
        /// Produces the same per-scatter animations as Fly, but as actions run in parallel, so the
        /// caller can sequence something after all of them finish.
        /// </summary>
        public AbstractIntervalAction GetFlyAction()
        {
            var actions = new System.Collections.Generic.List<AbstractIntervalAction>();
            var reverseLookup = CreateReverseLookup(_iconsConfig.ScatIconsByColor);
            foreach (var scatter in _scatDataProvider.GetScatters())
            {
                var position = _responseProvider.Current.ViewReels.GetPosition(scatter.Reel, scatter.Line);
                actions.Add(_singleScatController.GetFlyAction(position, reverseLookup[scatter.DrawableIndex]));
            }
            
            return new ParallelInterval(actions);
        }
        
        /// <summary>
        /// Inverts the color-to-ids map into id-to-color. If an id is listed under two colors, the
        /// one enumerated last wins: with {"red":[1,2], "blue":[2]} enumerated in that order, 1
        /// maps to red and 2 to blue.
        /// </summary>
        private static System.Collections.Generic.Dictionary<int, string> CreateReverseLookup(
            System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<int>> scatIconsByColor)
        {
            var reverseLookup = new System.Collections.Generic.Dictionary<int, string>();
            foreach (var kv in scatIconsByColor)
            {
                var color = kv.Key;
                foreach (var id in kv.Value)
                {
                    reverseLookup[id] = color;
                }
            }
            return reverseLookup;
        }
    }

    public class Slot409ScatDataProvider
    {
        private readonly IResponseProvider<TelmeRia.Slot.Slot.Slot409.Model.Slot409MaasSpinModel> _spinModel;
        private readonly Slot409IconsConfig _iconsConfig;
        private readonly System.Collections.Generic.IDictionary<string, System.Collections.Generic.HashSet<int>>
            _scatIconsByColor;
        
        public Slot409ScatDataProvider(IResponseProvider<TelmeRia.Slot.Slot.Slot409.Model.Slot409MaasSpinModel> spinModel, Slot409IconsConfig iconsConfig)
        {
            _spinModel = spinModel;
            _iconsConfig = iconsConfig;
            _scatIconsByColor = iconsConfig.StickyIconsByTag.ToDictionary(i => i.Key, i => new System.Collections.Generic.HashSet<int>(i.Value));
        }

        public System.Collections.Generic.IList<IconIndex> GetScatters()
        {
            // Returns the view-reel indexes whose symbol is one of AllScatIcons.
            return _spinModel.Current.ViewReels.Find(_iconsConfig.AllScatIcons);
        }
    }
}
