/*
 * Plays the nudge animation for a reel: a cupid fires an arrow to an up or down target, then the
 * arrow hides and the cupid resets. StartNudgeAnimationAsync creates the cupid control under the
 * toad holder on first use, and the arrow control inside the cupid. Both controls are kept in
 * fields and reused on later nudges. Each nudge hides the toad idle animation and places the arrow
 * on the cupid's fly holder. It then runs the cupid state change alongside the delayed fire
 * sequence, which ends by restoring the toad and resetting both controls.
 */
namespace TelmeRia.Slot.Slot.Slot285.Nudging.Animation
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Slot.Scene;
    using TelmeRia.Slot.Slot.Slot205.Nudging.Animation;
    using global::Core.Utils;
    using Monosyne;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Slots.Common.Helpers;
    using Slots.Common.Machines.Resources;
    using Slots.Common.Screen;

    internal class Slot285NudgingAnimationController : INudgingAnimationController
    {
        private const string HolderId = "anim_toad_holder";
        private const string IdleAnimationId = "toad";
        /// <summary>
        /// Delay in milliseconds, counted on the slot scene's frame pulse, before the arrow
        /// sequence starts; the cupid state animation is already running during it.
        /// </summary>
        private const int WaitForCupidFire = 700;
        private readonly Lazy<ContainerNode> _animationHolder;
        private readonly Slot285AnimationConfig _animationConfig;

        private readonly Lazy<ControlNode> _idleAnimation;
        private readonly TelmeRia.Slot.Scene.ISlotSceneProvider _sceneProvider;
        private readonly ISlotUiControlFactory _uiFactory;

        private Slot285ArrowAnimationControl _arrowAnimation;
        private Slot285CupidAnimationControl _cupidAnimation;

        public Slot285NudgingAnimationController(Slot285AnimationConfig animationConfig,
            ISlotSceneProvider sceneProvider, ISlotUiControlFactory uiFactory)
        {
            this._animationConfig = animationConfig;
            this._sceneProvider = sceneProvider;
            this._uiFactory = uiFactory;

            // Both scene lookups run on first .Value access, and Lazy caches the results after
            // that.
            this._idleAnimation = new Lazy<ControlNode>(() =>
                sceneProvider.SlotScene.FindById<ControlNode>(IdleAnimationId));
            this._animationHolder = new Lazy<ContainerNode>(() =>
                sceneProvider.SlotScene.FindById<ContainerNode>(HolderId));
        }

        private async Task AnimateCupidAsync(int position, bool isUp, CancellationToken token)
        {
            await GameTimer.Wait(WaitForCupidFire, this._sceneProvider.SlotScene.GetFramePulse(), token);

            // The order is fixed: show the arrow state for the mapped id, move the arrow to its
            // target, then flash it.
            await this._arrowAnimation.ChangeArrowStateAsync(this._animationConfig.GetAnimationId(position), token);
            // The target takes the raw reel, while the arrow state and fly holder take the mapped
            // id. For reel 1 this gives show_0 and arrow_0_fly_from but arrow_1_up or
            // arrow_1_down.
            await this._cupidAnimation.MoveToDestinationAsync(this._arrowAnimation, position, isUp, token);
            await this._arrowAnimation.FlashArrowAsync(token);

            // Undoes the hide posted in StartNudgeAnimationAsync; it runs before the arrow hide
            // and the cupid reset start.
            this._idleAnimation.Value.PostStateMachineEvent("default");

            // The arrow hide and the cupid reset run together, and the method ends when both end.
            await Task.WhenAll(this._arrowAnimation.HideArrowAsync(token),
                this._cupidAnimation.SetDefaultAsync(token));
        }

        private Task FlyArrowToIconAsync(int position, bool isUp, CancellationToken token)
        {
            var flyHolder =
                this._cupidAnimation.GetFlyHolder(this._animationConfig.GetAnimationId(position))
                    .TransformModel;
            // The arrow is positioned before either animation starts, so the move begins from the
            // fly holder's coordinates.
            this._arrowAnimation.SetPosition(flyHolder.PositionX, flyHolder.PositionY);

            // Both tasks start together; the fire sequence waits 700 ms while the cupid state
            // animation plays.
            return Task.WhenAll(
                this._cupidAnimation.ChangeCupidStateAsync(this._animationConfig.GetAnimationId(position),
                    token),
                this.AnimateCupidAsync(position, isUp, token));
        }

        /// <summary>
        /// Creates and initializes a control of type T, observing the token while waiting, then
        /// adds it as a child of holder.
        /// </summary>
        private async Task<T> LoadAsync<T>(ContainerNode holder, CancellationToken token) where T : UiControl
        {
            var ui = await this._uiFactory.CreateAndInitializeAsync<T>(token).WithCancellation(token);
            
            TelmeRia.Shared.Utils.ThrowCanceledIfNull(ui);

            holder.AddChild(ui);

            return ui;
        }

        public async Task StartNudgeAnimationAsync(int reel, int direction, CancellationToken token)
        {
            // Loaded only once; the cupid must exist first because it serves as the holder for the
            // arrow control.
            if (this._cupidAnimation == null)
            {
                this._cupidAnimation = await this.LoadAsync<Slot285CupidAnimationControl>(this._animationHolder.Value, token);
            }

            if (this._arrowAnimation == null)
            {
                this._arrowAnimation =
                    await this.LoadAsync<Slot285ArrowAnimationControl>(this._cupidAnimation, token);
            }

            // Restarts the cupid state machine so that every nudge begins from its initial state,
            // even when the controls are reused.
            this._cupidAnimation.RestartStateMachine();
            this._idleAnimation.Value.PostStateMachineEvent("hide");

            // A direction of -1 selects the up target; every other value, including 0 and 1,
            // selects down.
            await this.FlyArrowToIconAsync(reel, direction == -1, token);
        }
    }
}
