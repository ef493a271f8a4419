/*
 * Plays the sumo random-wild feature. A popup and a partial blue fade cover the reels. After the
 * popup's intro, the popup moves to the reel of each non-tall wild position in randomized order,
 * and that position becomes the random wild icon, is registered as overlapping and is shown as a
 * movable icon. The popup then plays a win action chosen by game stage. Next, tall sumo icons are
 * written into the reel engine and the response's view reels, and the overlay is torn down after a
 * fade-out and a one second wait. Last, the sumo icons on the top row animate with their sound. A
 * token registration removes the popup, the fade and the movable icons if the work is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.ReelEngineTools;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Scene.Behaviors;
using Monosyne.Ext.Scene.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Utils.Tweeners;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot236.RandomWild
{
    public class Slot236SumoWildPlacementController : Slot236WildPlacementControllerBase
    {
        private readonly Lazy<ContainerNode> _iconsHolder;
        
        private readonly ISlot236Config _config;
        private readonly ISlotUiControlFactory _uiControlFactory;
        private readonly Game _game;
        private readonly IFramePulse _framePulse;
        private readonly IReelEngine _reelEngine;
        private readonly IIconMovementController _movementController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ReelEngineOverlappingIconsController _overlappingIconsController;


        private readonly Slot236IconPlacementRandomizer _randomizer = new Slot236IconPlacementRandomizer();

        public Slot236SumoWildPlacementController(
            ISlot236Config config, 
            ISlotUiControlFactory uiControlFactory, 
            Game game,
            IFramePulse framePulse,
            IReelEngine reelEngine,
            ISlotSceneProvider slotSceneProvider,
            IIconMovementController movementController,
            IResponseProvider<SpinResponse> responseProvider,
            ReelEngineOverlappingIconsController overlappingIconsController) : base(slotSceneProvider)
        {
            _config = config;
            _uiControlFactory = uiControlFactory;
            _game = game;
            _framePulse = framePulse;
            _reelEngine = reelEngine;
            _movementController = movementController;
            _responseProvider = responseProvider;
            _overlappingIconsController = overlappingIconsController;

            _iconsHolder = new Lazy<ContainerNode>(()=>slotSceneProvider.SlotScene.FindById<ContainerNode>("icons_holder"));
        }

        protected override async Task PlaceAsyncInternal(IList<IconIndex> randomWildPositions, CancellationToken token)
        {
            // Tall icons are positions whose drawable index is a sumo id. Except also drops
            // duplicate positions from the rest.
            var tallIcons = randomWildPositions.Where(i => _config.SumoIconIds.Contains(i.DrawableIndex)).ToList();
            var nonTallRandomWilds = randomWildPositions.Except(tallIcons).ToList();
            
            var winIndex = GetWinnerIndex();
            Slot236SumoPopup popup = null;
            FadeNode fade = null;
            
            // Registered before the popup and fade exist, so the callback checks each one for
            // null. If the token is already cancelled, the callback runs at once.
            var tokenRegistration = token.Register(() =>
            {
                if (popup != null) WildsContainer.Value.RemoveChild(popup);   
                if (fade != null) _iconsHolder.Value.RemoveChild(fade);
                _movementController.RemoveIcons();
            });
            
            popup = await _uiControlFactory.CreateAndInitializeAsync<Slot236SumoPopup>(token);
            popup.MoveStepDelay = _config.SumoStepDelay;
            popup.DrawOrder = 999;
            WildsContainer.Value.AddChild(popup);
            popup.Show();
            
            fade = CreateFade();
            _iconsHolder.Value.AddChild(fade);
            fade.FadeBehaviour.AnimateFadeIn();
            
            // Moves start only once the popup raises its intro event.
            await TaskHelpers.FromEvent(e => popup.IntroEntered += e, e => popup.IntroEntered -=e, token);

            // Wilds appear one at a time. For each one the popup moves to its reel first, then the
            // icon is switched to the random wild id, registered as overlapping and shown as a
            // movable icon at that point.
            foreach (var icon in _randomizer.Randomize(nonTallRandomWilds))
            {
                await _framePulse.StartActionAsync(popup.GetMoveAction(icon.Reel), token);
                
                icon.DrawableIndex = _config.RandomWildIconId;
                _overlappingIconsController.Add(icon);
                
                var wild = await _uiControlFactory.CreateAndInitializeAsync<Slot236RandomWildIcon>(token);
                _movementController.AddIcon(wild, icon.AsPoint());
            }

            await _framePulse.StartActionAsync(popup.GetWinAction(winIndex), token);

            // Tall icons reach the reel engine and the response's view reels only after the
            // popup's win action has played.
            foreach (var tallIcon in tallIcons)
            {
                _reelEngine.SetIconId(tallIcon);
                _responseProvider.Current.ViewReels[tallIcon.Reel][tallIcon.Line] = tallIcon.DrawableIndex;
            }
            
            WildsContainer.Value.RemoveChild(popup);
            
            // The fade-out runs during the one second wait, and the movable icons and the fade
            // node are removed only after it.
            fade.FadeBehaviour.AnimateFadeOut();
            await GameTimer.Wait(TimeSpan.FromSeconds(1), _framePulse, token);
            
            _movementController.RemoveIcons();
            _iconsHolder.Value.RemoveChild(fade);

            // now animate tall wilds
            var winners = _responseProvider.Current.FindIcons(_config.SumoIconIds).Where(i => i.Line == 0).ToList();
            var tasks = new List<Task>();
            
            var sound = _reelEngine.IconModel.GetIconSound(winners[0].DrawableIndex);
            sound.Play();
            
            foreach (var winner in winners)
            {
                tasks.Add(_reelEngine.StartAnimationAsync(winner));
            }
            
            try
            {
                await Task.WhenAll(tasks).WithCancellation(token);
            }
            finally
            {
                sound.Stop();
            }
            
            // Reached only on success, so the cleanup callback no longer fires once the overlay is
            // already gone.
            tokenRegistration.Dispose();
        }

        private FadeNode CreateFade()
        {
            var node = new FadeNode(_game);
            // Partial fade with a 0.4 parameter and cubic ease-in-out, drawn as a blue rectangle
            // over the icons holder.
            node.FadeBehaviour = new PartialInterpolateFadeBehaviour(.4f)
            {
                Action =
                {
                    TimeFunction = Cubic.EaseInOutOnUnitInterval
                }
            };

            node.FadeRenderer = new ColoredProjectionRectangleFadeRenderer(_game.RenderSupport, Color.Blue);
            return node;
        }

        /// <summary>
        /// The win action index comes from a per-stage table read with the current response's game
        /// stage. A stage missing from the table throws.
        /// </summary>
        private int GetWinnerIndex()
            => _config.SumoIconsWinIndexes[_responseProvider.Current.GameStage];
    }
}
