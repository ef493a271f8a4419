/*
 * Builds the processor that plays the random feature for a given free spins mode. Modes 1, 2 and 3
 * map to the multiplier, wild reels and random wilds processors. Modes 4 to 7 combine them through
 * Slot231RandomComposite, and any other mode throws AppException. Each call creates new processors
 * that share the injected response provider and icon model.
 */
using Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot231.DataProvider;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot231.Features
{
    public class Slot231RandomFeatureFactory : SlotComponent, ISlot231RandomFeatureFactory
    {
        #region Fields

        private readonly IIconsNodeProvider _iconsNodeProvider;
        private readonly ISlot231ResponseProvider _responseProvider;
        private readonly IIconModel _iconModel;

        #endregion

        #region .ctor

        public Slot231RandomFeatureFactory(IIconsNodeProvider iconsNodeProvider, ISlot231ResponseProvider responseProvider, IIconModel iconModel)
        {
            _iconsNodeProvider = iconsNodeProvider;
            _responseProvider = responseProvider;
            _iconModel = iconModel;
        }

        #endregion

        #region API

        public ISlot231RandomFeatureProcessor Create(int freeSpinsMode)
        {
            // Read once per call, so every processor in a composite draws into the same icons
            // node.
            var iconsNode = _iconsNodeProvider.IconsNode;
            switch (freeSpinsMode)
            {
                case 1: return CreateMultiplier(_responseProvider);
                case 2: return CreateRandomWildReels(iconsNode, _responseProvider);
                case 3: return CreateRandomWilds(iconsNode, _responseProvider);
                // Across the composite cases the parts are always listed in the same order: wild
                // reels, then random wilds, then multiplier.
                case 4: return new Slot231RandomComposite(CreateRandomWildReels(iconsNode, _responseProvider), CreateMultiplier(_responseProvider));
                case 5: return new Slot231RandomComposite(CreateRandomWilds(iconsNode, _responseProvider), CreateMultiplier(_responseProvider));
                case 6: return new Slot231RandomComposite(CreateRandomWildReels(iconsNode, _responseProvider), CreateRandomWilds(iconsNode, _responseProvider));
                case 7: return new Slot231RandomComposite(CreateRandomWildReels(iconsNode, _responseProvider), CreateRandomWilds(iconsNode, _responseProvider), CreateMultiplier(_responseProvider));
                // Example: mode 0 or mode 8 throws here.
                default: throw new AppException("Wrong free spins mode");
            }
        }

        #endregion

        #region Methods

        private ISlot231RandomFeatureProcessor CreateMultiplier(ISlot231ResponseProvider provider)
        {
            // The multiplier works on the slot scene, while both wild processors get the sounds
            // scene and the reel config.
            return new Slot231RandomMultiplier(MachineEnvironment.SlotScene, provider);
        }

        private ISlot231RandomFeatureProcessor CreateRandomWildReels(IconsNode iconsNode, ISlot231ResponseProvider provider)
        {
            // The cast requires MachineEnvironment to be a GameEnvironment, otherwise it throws
            // InvalidCastException.
            return new Slot231RandomWildReels(MachineEnvironment.SoundsScene, _iconModel, ((GameEnvironment)MachineEnvironment).ReelConfig, iconsNode, provider);
        }

        private ISlot231RandomFeatureProcessor CreateRandomWilds(IconsNode iconsNode, ISlot231ResponseProvider provider)
        {
            return new Slot231RandomWilds(MachineEnvironment.SoundsScene, _iconModel, ((GameEnvironment)MachineEnvironment).ReelConfig, iconsNode, provider);
        }

        #endregion
    }
}
