/*
 * Creates the wild activator for this slot and feeds it the screen positions of winning wild
 * icons. ProcessEnvironment adds a new IconsNode under the anim-icon holder, builds
 * Slot101WildActivator with wild icon 16 and static icon 23, and registers it on the environment.
 * It must run before any request event, because the handler uses the ReelConfig and WildActivator
 * it sets. On each request during regular free spins, icon-16 cells that lie on win lines are
 * collected once each, turned into pixel offsets and handed to the activator.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot101.Wilds
{
    internal class Slot101WildActivatorComponent : EnvironmentComponent
    {
        protected ContainerNode SlotScene;
        protected IGraphicsSlotParams SlotParams;
        protected SlotStateProvider SlotState;
        protected IReelsConfig ReelConfig;
        protected Slot101WildActivator WildActivator;

        public override void Load(LoadContext context)
        {
            SlotScene = context.Scene;
            SlotParams = context.SlotParams;
            SlotState = context.SlotState;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.MakeRequest.ParamedEntered += OnMakeRequestParamEntered;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.MakeRequest.ParamedEntered -= OnMakeRequestParamEntered;
            }
        }

        public override void ProcessEnvironment()
        {
            ReelConfig = ((GameEnvironment)MachineEnvironment).ReelConfig;

            var animIconHolder = SlotScene.FindById<ContainerNode>(SlotParams.ResourceConvention.AnimIconHolderName);
            var scene = new IconsNode(SlotScene.Game);
            animIconHolder.AddChild(scene);

            WildActivator = new Slot101WildActivator(((GameEnvironment)MachineEnvironment).ReelEngine, scene, 16, 23);
            ((GameEnvironment)MachineEnvironment).WildActivator = WildActivator;
        }

        private void OnMakeRequestParamEntered(SpinResponse current, SpinResponse previous)
        {
            // When the response has no win lines or this is not a regular free spin, the activator
            // keeps the positions it already had.
            if (current?.WinLines != null && SlotState.IsRegularFreespins)
            {
                var iconsAdded = new List<int>();
                var positions = new List<Vector2D>();
                var responses = current.ViewReels;
                foreach (var line in current.WinLines)
                {
                    foreach (var index in line.IconsIndexes)
                    {
                        // Indices are row-major. Example: with 5 reels, index 7 gives reel 2 and
                        // row 1, so the position is (2*SymbolSize.X, 1*SymbolSize.Y).
                        var reel = index%SlotParams.ReelCount;
                        var row = index/SlotParams.ReelCount;
                        // iconsAdded stops a wild that lies on several win lines from being drawn
                        // more than once.
                        if (responses[reel][row] == 16 && !iconsAdded.Contains(index))
                        {
                            iconsAdded.Add(index);
                            positions.Add(new Vector2D(ReelConfig.SymbolSize.X*reel, ReelConfig.SymbolSize.Y*row));
                        }
                    }
                }
                WildActivator.SetWildsPositions(positions);
            }
        }
    }
}
