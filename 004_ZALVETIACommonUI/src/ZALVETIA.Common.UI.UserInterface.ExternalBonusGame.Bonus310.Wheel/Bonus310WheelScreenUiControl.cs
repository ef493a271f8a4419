/*
 * Drives a bonus wheel scene through named events sent to the state machines of its nodes, and
 * writes jackpot and win amounts into its text nodes. InitializeComponents resolves the nodes by
 * id, parents before children. OnInitialize then collects the jackpot text nodes into a list that
 * SetJackpotWinAmount indexes. The public async methods combine an event with either the event's
 * own task or a fixed GameTimer wait, and wrap each result in WithCancellation(token). Every other
 * method sends one event to one node. The Events methods fire the event without waiting, while the
 * Async Events methods return the task from PostStateMachineEventAsync so callers can await it.
 */
using Monosyne.Renderers;
using Slots.Common.StagesBase;
using System.Collections.Generic;
using Monosyne.Scene.V3;
using Monosyne.Fsm;
using Monosyne.Ext;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Monosyne;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.ExternalBonusGame.Bonus310.Wheel
{
    [DynamicSceneResource("SlotBonuses/Bonus{3101}}/scene.object", AsyncStates.Async)]
    public class Bonus310WheelScreenUiControl : PopupV3Layout<ExternalBonusGameScreenResult>, IExternalBonusGameScreen, IBackgroundSound
    {
        

        /// <summary>
        /// Holds the same object as the constructor's node argument, typed as ControlNode so that
        /// root-level state machine events can be posted to it.
        /// </summary>
        private ControlNode _node;

        protected ContainerNode _wheel;
        protected ControlNode _cursor;
        protected ControlNode _win_panel;
        protected ControlNode _double_prize;

        protected ControlNode _sounds;
        protected ControlNode _sound_bg;

        protected ControlNode _slot_top_panel;
        
        /// <summary>
        /// The wheel body is the parent of the seven _txt_N containers. The jackpot item containers
        /// sit under the top panel.
        /// </summary>
        protected ContainerNode _wheel_body;
        protected LayeredBitmap2TextNode _coin_txt;
        protected ContainerNode _jackpot_item_0;
        protected ContainerNode _jackpot_item_1;
        protected ContainerNode _jackpot_item_2;
        protected ContainerNode _jackpot_item_3;
        
        /// <summary>
        /// Each _txt_N container has two children found in InitializeComponents: a "txt" text node
        /// and a "double_effect" node.
        /// </summary>
        protected ContainerNode _txt_13;
        protected ContainerNode _txt_11;
        protected ContainerNode _txt_9;
        protected ContainerNode _txt_7;
        protected ContainerNode _txt_5;
        protected ContainerNode _txt_3;
        protected ContainerNode _txt_1;

        protected BitmapTextNode _jackpot_item_0jp_txt;
        protected BitmapTextNode _jackpot_item_1jp_txt;
        protected BitmapTextNode _jackpot_item_2jp_txt;
        protected BitmapTextNode _jackpot_item_3jp_txt;

        protected MultilineBitmapTextNode _txt_13txt;
        protected MultilineBitmapTextNode _txt_11txt;
        protected MultilineBitmapTextNode _txt_9txt;
        protected MultilineBitmapTextNode _txt_7txt;
        protected MultilineBitmapTextNode _txt_5txt;
        protected MultilineBitmapTextNode _txt_3txt;
        protected MultilineBitmapTextNode _txt_1txt;

        protected ControlNode _txt_13double_effect;
        protected ControlNode _txt_11double_effect;
        protected ControlNode _txt_9double_effect;
        protected ControlNode _txt_7double_effect;
        protected ControlNode _txt_5double_effect;
        protected ControlNode _txt_3double_effect;
        protected ControlNode _txt_1double_effect;
        /// <summary>
        /// The list is filled in OnInitialize, and its positions are the indexes that
        /// SetJackpotWinAmount accepts.
        /// </summary>
        private List<BitmapTextNode> _jackpotTextNodes = new List<BitmapTextNode>();

        public Bonus310WheelScreenUiControl(ContainerNode node) : base(node)
        {
            // Casting through object lets this compile whatever the static relation between the
            // two types. If the runtime node is not a ControlNode, the constructor throws
            // InvalidCastException.
            _node = (ControlNode)(object)node;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // This reads _slot_top_panel, so InitializeComponents must already have assigned it,
            // or the call throws.
            var jackpotItems = _slot_top_panel.FindAllByPattern<ContainerNode>("jackpot_item_{0}");
            // Each matched container contributes its "jp_txt" child, in the order FindAllByPattern
            // returns the containers. That order, not the digit in the node name, sets the index.
            _jackpotTextNodes.AddRange(jackpotItems.Select(node=>node.FindById<BitmapTextNode>("jp_txt")));
        }

        #region Methods
        /// <summary>
        /// jackpotId is a position in _jackpotTextNodes. A negative id, or one at or past the
        /// list's count, throws ArgumentOutOfRangeException. The amount is formatted by
        /// ToCommaSeparatedString before it is shown.
        /// </summary>
        public void SetJackpotWinAmount(int jackpotId, long winAmount)
        {
            _jackpotTextNodes[jackpotId].TextRenderer.Text = winAmount.ToCommaSeparatedString();
        }
        /// <summary>
        /// Posts "intro" to the root node. The returned task follows the event's own task, and
        /// WithCancellation lets the caller stop awaiting it when the token is cancelled.
        /// </summary>
        public Task ShowWheelAsync(CancellationToken token)
        {
            return this._node.PostStateMachineEventAsync("intro",token).WithCancellation(token);
        }

        /// <summary>
        /// The cursor event is sent without being awaited. The task completes after a fixed 300
        /// wait on GameTimer, whether or not the animation has finished.
        /// </summary>
        public Task AnimateCursorAsync(CancellationToken token)
        {
            this.Cursor_Anim();
            return GameTimer.Wait(300, token:token).WithCancellation(token);
        }

        /// <summary>
        /// Unlike the cursor, this awaits the double_prize node's own "show" task rather than a
        /// fixed delay.
        /// </summary>
        public Task ShowDoublePrizePopupAsync(CancellationToken token)
        {
            return this.DoublePrize_Show_Async(token).WithCancellation(token);
        }

        public Task ShowWinPanelAsync(long winAmount, CancellationToken token)
        {
            // The amount is written before "show" is sent, so the panel appears with the new value
            // already in place.
            this._coin_txt.TextRenderer.Text = winAmount.ToCommaSeparatedString();
            this.WinPanel_Show();
            // Like AnimateCursorAsync, this returns after a fixed GameTimer wait (200 here), not
            // after the panel's show task.
            return GameTimer.Wait(200, token: token).WithCancellation(token);
        }

        public void PlayMusic()
        {
            
        }

        public void StopMusic()
        {
            
        }

        #endregion

        #region Events
        /// <summary>
        /// Each of these methods sends one event to one node's state machine and returns at once.
        /// Use the Async Events counterparts when the next step must wait for the transition.
        /// </summary>
        public void Txt13doubleEffect_Default() { this._txt_13double_effect.StateMachine.SendEvent("default"); }

        public void Txt13doubleEffect_Anim() { this._txt_13double_effect.StateMachine.SendEvent("anim"); }

        public void Txt11doubleEffect_Default() { this._txt_11double_effect.StateMachine.SendEvent("default"); }

        public void Txt11doubleEffect_Anim() { this._txt_11double_effect.StateMachine.SendEvent("anim"); }

        public void Txt9doubleEffect_Default() { this._txt_9double_effect.StateMachine.SendEvent("default"); }

        public void Txt9doubleEffect_Anim() { this._txt_9double_effect.StateMachine.SendEvent("anim"); }

        public void Txt7doubleEffect_Default() { this._txt_7double_effect.StateMachine.SendEvent("default"); }

        public void Txt7doubleEffect_Anim() { this._txt_7double_effect.StateMachine.SendEvent("anim"); }

        public void Txt5doubleEffect_Default() { this._txt_5double_effect.StateMachine.SendEvent("default"); }

        public void Txt5doubleEffect_Anim() { this._txt_5double_effect.StateMachine.SendEvent("anim"); }

        public void Txt3doubleEffect_Default() { this._txt_3double_effect.StateMachine.SendEvent("default"); }

        public void Txt3doubleEffect_Anim() { this._txt_3double_effect.StateMachine.SendEvent("anim"); }

        public void Txt1doubleEffect_Default() { this._txt_1double_effect.StateMachine.SendEvent("default"); }

        public void Txt1doubleEffect_Anim() { this._txt_1double_effect.StateMachine.SendEvent("anim"); }

        public void Cursor_Default() { this._cursor.StateMachine.SendEvent("default"); }

        public void Cursor_Anim() { this._cursor.StateMachine.SendEvent("anim"); }

        public void WinPanel_Default() { this._win_panel.StateMachine.SendEvent("default"); }

        public void WinPanel_Show() { this._win_panel.StateMachine.SendEvent("show"); }

        public void DoublePrize_Default() { this._double_prize.StateMachine.SendEvent("default"); }

        public void DoublePrize_Show() { this._double_prize.StateMachine.SendEvent("show"); }

        public void Sounds_Default() { this._sounds.StateMachine.SendEvent("default"); }

        /// <summary>
        /// The sounds node takes five distinct events: "default", "tick_1", "tick_2", "cursor" and
        /// "cursor_double".
        /// </summary>
        public void Sounds_Tick1() { this._sounds.StateMachine.SendEvent("tick_1"); }

        public void Sounds_Tick2() { this._sounds.StateMachine.SendEvent("tick_2"); }

        public void Sounds_Cursor() { this._sounds.StateMachine.SendEvent("cursor"); }

        public void Sounds_CursorDouble() { this._sounds.StateMachine.SendEvent("cursor_double"); }

        public void SoundBg_Default() { this._sound_bg.StateMachine.SendEvent("default"); }

        public void SoundBg_Play() { this._sound_bg.StateMachine.SendEvent("play"); }

        public void SoundBg_Stop() { this._sound_bg.StateMachine.SendEvent("stop"); }

        public void SlotTopPanel_Default() { this._slot_top_panel.StateMachine.SendEvent("default"); }

        public void SlotTopPanel_Dimmed() { this._slot_top_panel.StateMachine.SendEvent("dimmed"); }

        #endregion

        #region Async Events
        /// <summary>
        /// Each method returns PostStateMachineEventAsync's task for one event. With the default
        /// token, the caller cannot cancel the wait.
        /// </summary>
        public Task Txt13doubleEffect_Anim_Async(CancellationToken token = default(CancellationToken)) { return this._txt_13double_effect.PostStateMachineEventAsync("anim", token); }

        public Task Txt11doubleEffect_Anim_Async(CancellationToken token = default(CancellationToken)) { return this._txt_11double_effect.PostStateMachineEventAsync("anim", token); }

        public Task Txt9doubleEffect_Anim_Async(CancellationToken token = default(CancellationToken)) { return this._txt_9double_effect.PostStateMachineEventAsync("anim", token); }

        public Task Txt7doubleEffect_Anim_Async(CancellationToken token = default(CancellationToken)) { return this._txt_7double_effect.PostStateMachineEventAsync("anim", token); }

        public Task Txt5doubleEffect_Anim_Async(CancellationToken token = default(CancellationToken)) { return this._txt_5double_effect.PostStateMachineEventAsync("anim", token); }

        public Task Txt3doubleEffect_Anim_Async(CancellationToken token = default(CancellationToken)) { return this._txt_3double_effect.PostStateMachineEventAsync("anim", token); }

        public Task Txt1doubleEffect_Anim_Async(CancellationToken token = default(CancellationToken)) { return this._txt_1double_effect.PostStateMachineEventAsync("anim", token); }

        public Task Cursor_Anim_Async(CancellationToken token = default(CancellationToken)) { return this._cursor.PostStateMachineEventAsync("anim", token); }

        public Task WinPanel_Show_Async(CancellationToken token = default(CancellationToken)) { return this._win_panel.PostStateMachineEventAsync("show", token); }

        public Task DoublePrize_Show_Async(CancellationToken token = default(CancellationToken)) { return this._double_prize.PostStateMachineEventAsync("show", token); }

        public Task Sounds_Cursor_Async(CancellationToken token = default(CancellationToken)) { return this._sounds.PostStateMachineEventAsync("cursor", token); }

        public Task Sounds_CursorDouble_Async(CancellationToken token = default(CancellationToken)) { return this._sounds.PostStateMachineEventAsync("cursor_double", token); }

        public Task SlotTopPanel_Dimmed_Async(CancellationToken token = default(CancellationToken)) { return this._slot_top_panel.PostStateMachineEventAsync("dimmed", token); }

        #endregion

        /// <summary>
        /// These constants hold the same strings that the methods above pass as literals. Editing a
        /// constant does not change the events that are sent.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Anim = "anim";
            public const string Show = "show";
            public const string Tick1 = "tick_1";
            public const string Tick2 = "tick_2";
            public const string Cursor = "cursor";
            public const string CursorDouble = "cursor_double";
            public const string Play = "play";
            public const string Stop = "stop";
            public const string Dimmed = "dimmed";
        }

        protected override void InitializeComponents()
        {
            // Top-level nodes are looked up in the scene first. Nested nodes are then looked up
            // inside them, so a parent must be assigned before its children are searched.
            this._wheel = this._sceneObject.FindById<ContainerNode>("wheel");
            this._cursor = this._sceneObject.FindById<ControlNode>("cursor");
            this._win_panel = this._sceneObject.FindById<ControlNode>("win_panel");
            this._double_prize = this._sceneObject.FindById<ControlNode>("double_prize");
            this._sounds = this._sceneObject.FindById<ControlNode>("sounds");
            this._sound_bg = this._sceneObject.FindById<ControlNode>("sound_bg");
            this._slot_top_panel = this._sceneObject.FindById<ControlNode>("slot_top_panel");
            // Looked up inside _wheel, so it depends on the "wheel" lookup above.
            this._wheel_body = this._wheel.FindById<ContainerNode>("wheel_body");
            // The coin text sits inside the win panel, and ShowWinPanelAsync writes the amount
            // into it.
            this._coin_txt = this._win_panel.FindById<LayeredBitmap2TextNode>("coin_txt");
            this._jackpot_item_0 = this._slot_top_panel.FindById<ContainerNode>("jackpot_item_0");
            this._jackpot_item_1 = this._slot_top_panel.FindById<ContainerNode>("jackpot_item_1");
            this._jackpot_item_2 = this._slot_top_panel.FindById<ContainerNode>("jackpot_item_2");
            this._jackpot_item_3 = this._slot_top_panel.FindById<ContainerNode>("jackpot_item_3");
            this._txt_13 = this._wheel_body.FindById<ContainerNode>("txt_13");
            this._txt_11 = this._wheel_body.FindById<ContainerNode>("txt_11");
            this._txt_9 = this._wheel_body.FindById<ContainerNode>("txt_9");
            this._txt_7 = this._wheel_body.FindById<ContainerNode>("txt_7");
            this._txt_5 = this._wheel_body.FindById<ContainerNode>("txt_5");
            this._txt_3 = this._wheel_body.FindById<ContainerNode>("txt_3");
            this._txt_1 = this._wheel_body.FindById<ContainerNode>("txt_1");
            // These per-item fields point at the same "jp_txt" nodes that OnInitialize later adds
            // to _jackpotTextNodes.
            this._jackpot_item_0jp_txt = this._jackpot_item_0.FindById<BitmapTextNode>("jp_txt");
            this._jackpot_item_1jp_txt = this._jackpot_item_1.FindById<BitmapTextNode>("jp_txt");
            this._jackpot_item_2jp_txt = this._jackpot_item_2.FindById<BitmapTextNode>("jp_txt");
            this._jackpot_item_3jp_txt = this._jackpot_item_3.FindById<BitmapTextNode>("jp_txt");
            // Each wheel segment container contributes its "txt" child here and its
            // "double_effect" child below.
            this._txt_13txt = this._txt_13.FindById<MultilineBitmapTextNode>("txt");
            this._txt_11txt = this._txt_11.FindById<MultilineBitmapTextNode>("txt");
            this._txt_9txt = this._txt_9.FindById<MultilineBitmapTextNode>("txt");
            this._txt_7txt = this._txt_7.FindById<MultilineBitmapTextNode>("txt");
            this._txt_5txt = this._txt_5.FindById<MultilineBitmapTextNode>("txt");
            this._txt_3txt = this._txt_3.FindById<MultilineBitmapTextNode>("txt");
            this._txt_1txt = this._txt_1.FindById<MultilineBitmapTextNode>("txt");
            this._txt_13double_effect = this._txt_13.FindById<ControlNode>("double_effect");
            this._txt_11double_effect = this._txt_11.FindById<ControlNode>("double_effect");
            this._txt_9double_effect = this._txt_9.FindById<ControlNode>("double_effect");
            this._txt_7double_effect = this._txt_7.FindById<ControlNode>("double_effect");
            this._txt_5double_effect = this._txt_5.FindById<ControlNode>("double_effect");
            this._txt_3double_effect = this._txt_3.FindById<ControlNode>("double_effect");
            this._txt_1double_effect = this._txt_1.FindById<ControlNode>("double_effect");
            // The base initialization runs only after every node field has been assigned.
            base.InitializeComponents();
        }
    }
}
