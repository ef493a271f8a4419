/*
 * Builds the anticipation effect for one reel, but only when the result names at least one of the
 * configured anticipation icons. Otherwise it returns a null anticipator. When the effect is
 * needed, it creates a Slot322Anticipator and positions it over the reel. It then combines that
 * control with a sound-acceleration anticipator into one composite. The scene container and the
 * sound node are resolved lazily, on the first creation that needs them.
 */
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Slot.Scene;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Utils;
using TelmeRia.Core;

namespace TelmeRia.Slot.Slot.Slot322.Anticipation
{
    public class Slot322AnticipatorFactory : IReelAnticipatorFactory
    {
        /// <summary>
        /// Its symbol size sets the horizontal offset of each anticipator.
        /// </summary>
        private readonly IReelEngine _reelEngine;

        #region [  Fields  ]

        [NotNull]
        private readonly ISlotSceneProvider _sceneProvider;

        [NotNull]
        private readonly ISlotUiControlFactory _controlFactory;

        /// <summary>
        /// The id lookup is deferred until first use, so the slot scene does not need to be loaded
        /// when this factory is constructed.
        /// </summary>
        [NotNull]
        private readonly Lazy<ContainerNode> _anticipationContainer;

        /// <summary>
        /// The sound lookup is also deferred, and its result is shared by every composite this
        /// factory returns.
        /// </summary>
        [NotNull]
        private readonly Lazy<SoundPlayerNode> _specialSoundContainer;

        [NotNull, ItemNotNull] 
        private readonly IList<int> _anticipationIconIds;

        #endregion

        #region [  Constructor  ]

        public Slot322AnticipatorFactory(IReelEngine reelEngine, ISlotSceneProvider sceneProvider, ISlotUiControlFactory controlFactory,
            [NotNull] IList<int> anticipationIconIds)
        {
            _reelEngine = reelEngine;
            _sceneProvider = sceneProvider;
            _controlFactory = controlFactory;
            _anticipationIconIds = anticipationIconIds;

            _anticipationContainer =
                new Lazy<ContainerNode>(() => _sceneProvider.SlotScene.FindById<ControlNode>("anticipators_0"));

            _specialSoundContainer =
                new Lazy<SoundPlayerNode>(() => _sceneProvider.SoundScene.FindById<ControlNode>("anticipationStart")
                    .GetSound());
        }

        #endregion

        #region  [  Implementation  ]

        public async Task<IReelAnticipator> CreateAsync([NotNull] IReelAnticipationResult result, CancellationToken token)
        {
            // A token that is already cancelled stops the call here, before any scene work is
            // done.
            token.ThrowIfCancellationRequested();

            // The two anticipators are collected so the composite can treat them as one.
            var anticipators = new List<IReelAnticipator>();

            //no anticipation, riel kite or scat found
            if (!_anticipationIconIds.HasIntersection(result.AnticipatedIcons))
                return new NullReelAnticipator();

            // Creation honours the same token, so a cancelled spin cannot add a control after the
            // fact.
            var anticipator =
                await _controlFactory.CreateAndInitializeAsync<Slot322Anticipator>(token)
                    .WithCancellation(token);

            // X is the symbol width times the reel index. For example, a width of 200 at reel 3
            // gives 600. Y stays at 0, the top of the container.
            anticipator.TransformModel.Position = new Vector2D((float) _reelEngine.ReelConfig.SymbolSize.X * result.ReelIndex, 0f);

            _anticipationContainer.Value.AddChild(anticipator);
            // The wrapper gets both the container and the control, which lets the control be taken
            // out of that container later.
            anticipators.Add(new DisposeReelAnticipator<Slot322Anticipator>(_anticipationContainer.Value, anticipator));
            anticipators.Add(new AccelerateSoundReelAnticipator(_specialSoundContainer.Value));

            return new CompositeReelAnticipator(anticipators);
        }

        #endregion
    }
}
