/*
 * Places wild icons on the top row for each mystery replacement in the current spin and plays
 * state-machine animations on them through the icon movement controller, which holds the icons.
 * CreateIconsAsync must run before RunAnimationAsync, because the animation only reaches positions
 * registered there. DisposeObjects removes them again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Slot.Slot.Slot261.WalkingIcons;
using TelmeRia.Slot.Slot.Slot376.Model;
using TelmeRia.Slot.Slot.Slot376.Model.MysteryReplacement;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Utils;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot376.Features.WildProgressByBet
{
    public class Slot376StickyWildController : ISlot376StickyWildController
    {
        private readonly IResponseProvider<Slot376MaasSpinModel> _spinResponseProvider;
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IIconMovementController _movementController;

        public Slot376StickyWildController(IResponseProvider<Slot376MaasSpinModel> spinResponseProvider, 
            ISlotUiControlFactory controlFactory, 
            IIconMovementController movementController)
        {
            _spinResponseProvider = spinResponseProvider;
            _controlFactory = controlFactory;
            _movementController = movementController;
        }

        public async Task CreateIconsAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            var icons = new Dictionary<Point, IMovableIcon>();
            // Old icons are removed first, and the new ones are all created before any is
            // registered, so a cancelled creation leaves the controller empty. A duplicate
            // position makes Dictionary.Add throw.
            _movementController.RemoveIcons();
            // Only replacements with Y equal to 0 get an icon.
            foreach (var replacement in _spinResponseProvider.Current.MysteryIconReplacements.MysteryIconReplacements
                         .Where(x => x.Position.Y == 0))
            {
                icons.Add(replacement.Position, await _controlFactory.CreateAndInitializeAsync<Slot261WildIconUiControl>(token));
            }
            
            foreach (var icon in icons)
            {
                _movementController.AddIcon(icon.Value, icon.Key);  
            }
        }

        public Task RunAnimationAsync(string animName, CancellationToken token)
        {
            // The animation is posted to the first child of each icon node.
            var iconIdelObjects = _movementController.ExistingPositions.Select(p =>
            {
                var icon = _movementController.GetIcon(p);
                return icon.Node.Children.First();
            })
                .ToList();
            
            var animations = iconIdelObjects
                .Select(i => i.PostStateMachineEventAsync(animName, token)).ToList();

            // WhenAny completes as soon as one icon finishes its animation, not when all have
            // finished; with no icons the returned task is already complete.
            return animations.IsNullOrEmpty()
                ? Task.CompletedTask
                : Task.WhenAny(animations).WithCancellation(token);
        }
        
        public void DisposeObjects()
        {
            _movementController.RemoveIcons();
        }
    }
}
