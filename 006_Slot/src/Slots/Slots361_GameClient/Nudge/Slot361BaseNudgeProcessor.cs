/*
 * Runs one nudge anticipation at a single reel position. It places a temporary anticipator control
 * over that icon and plays its nudge and anticipation states. It then nudges the matching reel
 * engine onto the jackpot icon, waits, lets the jackpot animation controller set icons on the
 * reel, and writes the jackpot id into the current response's view reels. The control is detached
 * from its holder at the end and disposed by the using block. Nothing happens when the record has
 * no position or fast spin is enabled.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot361.Landing;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Slots.Common.Scene;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using TelmeRia.Shared.Slot.FastSpin;
using System;
using Slots.Common.Helpers;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot361.Model;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot361.Nudge
{
    public class Slot361BaseNudgeProcessor : ISlot361AnticipationActionProcessor
    {
        private readonly IMultiReelEngine _reelEngines;
        private readonly Slot361ReelEngineHelper _reelEngineHelper;
        private readonly Lazy<ContainerNode> _nudgingHolder;
        private readonly Lazy<ContainerNode> _slotGutter;
        private readonly IResponseProvider<Slot361MaasSpinModel> _responseProvider;
        private readonly Slot361JackpotsAnimController _jackpotAnimController;
        private readonly Slot361NudgeController _nudgeController;
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;

        /// <summary>
        /// Multiplied by the constant direction -1, this gives a nudge velocity of (0, -450).
        /// </summary>
        private readonly Vector2D _velocity = new Vector2D(0, 450);
        private readonly string AnimIconsHolder;

        public Slot361BaseNudgeProcessor(IMultiReelEngine reelEngines,
            Slot361ReelEngineHelper reelEngineHelper,
            IResponseProvider<Slot361MaasSpinModel> responseProvider,
            Slot361NudgeController nudgeController,
            ISlotSceneProvider sceneProvider,
            Slot361JackpotsAnimController jackpotAnimController,
            ISlotUiControlFactory controlFactory,
            ISlotFastSpinConditionProvider fastSpinConditionProvider,
            string AnimationHolder = "anticipators")
        {
            _reelEngines = reelEngines;
            _reelEngineHelper = reelEngineHelper;
            _responseProvider = responseProvider;
            _nudgeController = nudgeController;
            _jackpotAnimController = jackpotAnimController;
            _controlFactory = controlFactory;
            _fastSpinConditionProvider = fastSpinConditionProvider;
            AnimIconsHolder = AnimationHolder;
            // The holder is looked up by id only on first use, so the scene need not exist when
            // the processor is constructed; the id defaults to "anticipators".
            _nudgingHolder = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>(AnimIconsHolder));
        }

        public async Task ProcessAsync(Slot361AnticipationData data, CancellationToken token)
        {
            if (!data.Position.HasValue || _fastSpinConditionProvider.IsFastSpinEnabled())
            {
                return;
            }

            using (var animation = await _controlFactory.CreateAndInitializeAsync<Slot361AnticipationUiControl>(token).WithCancellation(token))
            {
                TelmeRia.Shared.Utils.ThrowCanceledIfNull(animation);

                int direction = -1;
                int engineIndex = GetEngineIndex(data.Position.Value);

                var pos = data.Position.Value;

                // Engine 15 converts the reel column and row into the screen position for the
                // control.
                animation.TransformModel.Position = _reelEngines.ReelEngines[15].GetIconPositionOnReels(pos.X, pos.Y);
                _nudgingHolder.Value.AddChild(animation);

                await animation.NudgeAsync(pos, token).WithCancellation(token); 
                animation.ShowNudgeAnticipation(pos);

                // JackpotId must be set for NUDGE records, because Value throws on an empty
                // nullable; the offset passed is always 1.
                await _nudgeController.NudgeEngineAsync(engineIndex, System.Math.Abs(1), data.JackpotId.Value, _velocity * direction, token).WithCancellation(token);
                // A fixed 2700 ms pause comes before the icons are set; Task.Delay takes
                // milliseconds and the token interrupts it.
                await System.Threading.Tasks.Task.Delay(2700, token).WithCancellation(token);
                
                await _jackpotAnimController.SetIconsOnReelAsync(engineIndex, data.JackpotId.Value, token).WithCancellation(token);
                // Later readers of the current response see the jackpot id at this column and row
                // of ViewReels.
                UpdateViewReels(data.Position.Value, data.JackpotId.Value);

                // The control is only detached here; the using block disposes it afterwards.
                _nudgingHolder.Value.RemoveChild(animation, ComponentRemoveMode.Detach);
            }
        }

        private int GetEngineIndex(Point position)
        {
            return _reelEngineHelper.GetEngineIndex(position.X, position.Y);
        }

        private void UpdateViewReels(Point position, int iconId)
        {
            _responseProvider.Current.ViewReels[position.X][position.Y] = iconId;
        }
    }
}
