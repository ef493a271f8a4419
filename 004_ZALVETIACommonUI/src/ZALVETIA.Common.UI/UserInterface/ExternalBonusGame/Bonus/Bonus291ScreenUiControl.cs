/*
 * Runs the screen built from the bonusGame.object resource. InitializeComponents looks up named
 * nodes under popupStates and stores them in fields, then OnInitialize gathers the twelve item
 * holders and the five jackpot holders into lists ordered by index. Callers get single holders by
 * index and drive animation by sending named events to the state machines of the popup,
 * backgrounds, pick indicator, counter and sound nodes. The SendEvent methods return at once,
 * while ShowAsync and ShowBadgeAsync return a task from PostStateMachineEventAsync that callers
 * can await.
 */
namespace ZALVETIA.Common.UI.UserInterface.ExternalBonusGame.Bonus291
{
    using System;
    using System.Collections.Generic;
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Slots.Common.Scene.Resources;
    using ZALVETIA.Common.UI.UserInterface.Popups;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.Scene;
    using Slots.Common.Helpers;

    [DynamicSceneResource("SlotBonuses/Bonus{291}/bonusGame.object")]
    public class Bonus291ScreenUiControl : PopupV3Layout<ExternalBonusGameScreenResult>, IExternalBonusGameScreen
    {
        /// <summary>
        /// Lists _itemHolder_0 to _itemHolder_11 in index order, so GetItemHolder(0) returns
        /// _itemHolder_0 and GetItemHolder(11) returns _itemHolder_11; it is built once in
        /// OnInitialize.
        /// </summary>
        private List<ContainerNode> _itemHolders;
        /// <summary>
        /// Lists the five jackpot holders from slot_top_panel in the same way, with valid indices 0
        /// to 4.
        /// </summary>
        private List<ContainerNode> _jackpotPanelItemHolders;
        /// <summary>
        /// Maps a multiplier to its pick-indicator method, with keys 1, 2, 3 and 5, the same four
        /// values that SetPickIndicatorState handles in its switch.
        /// </summary>
        private Dictionary<int, Action> _multiplierStates;

        /// <summary>
        /// Exposes the character_holder node found inside popupStates so callers can attach content
        /// to it; it is null until InitializeComponents has run.
        /// </summary>
        public ContainerNode CharacterHolder => this._character_holder;

        /// <summary>
        /// Names of the state machine events sent to the nodes below; the methods pass the same
        /// strings as literals, so changing a value here does not change what they send.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Bg0 = "bg_0";
            public const string Bg1 = "bg_1";
            public const string Pick = "pick";
            public const string PickStatic = "pick_static";
            public const string PickX2 = "pick_x2";
            public const string PickX2Static = "pick_x2_static";
            public const string PickX3 = "pick_x3";
            public const string PickX3Static = "pick_x3_static";
            public const string PickX5 = "pick_x5";
            public const string PickX5Static = "pick_x5_static";
            public const string Hide = "hide";
            public const string Win = "win";
            public const string Static = "static";
            public const string Match = "match";
        }

        /// <summary>
        /// Root of the looked-up layout; every other node is searched inside it, either directly or
        /// through _items, _slot_top_panel or _counter.
        /// </summary>
        protected ControlNode _popupStates;
        protected ControlNode _bg;
        protected ControlNode _bg_reels;
        protected ContainerNode _items;
        protected ControlNode _pickIndicator;
        protected ContainerNode _slot_top_panel;
        protected ContainerNode _character_holder;
        protected ControlNode _counter;
        protected ControlNode _sounds;
        protected RenderStatesNode _transition_holder;
        protected ContainerNode _itemHolder_0;
        protected ContainerNode _itemHolder_1;
        protected ContainerNode _itemHolder_2;
        protected ContainerNode _itemHolder_3;
        protected ContainerNode _itemHolder_4;
        protected ContainerNode _itemHolder_5;
        protected ContainerNode _itemHolder_6;
        protected ContainerNode _itemHolder_7;
        protected ContainerNode _itemHolder_8;
        protected ContainerNode _itemHolder_9;
        protected ContainerNode _itemHolder_10;
        protected ContainerNode _itemHolder_11;
        protected ContainerNode _jackpot_item_holder_0;
        protected ContainerNode _jackpot_item_holder_1;
        protected ContainerNode _jackpot_item_holder_2;
        protected ContainerNode _jackpot_item_holder_3;
        protected ContainerNode _jackpot_item_holder_4;
        /// <summary>
        /// Text node inside counter that ShowBadgeAsync writes the count into.
        /// </summary>
        protected BitmapTextNode _amount;

        public Bonus291ScreenUiControl(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The list copies the field values as they are when OnInitialize runs, so it relies on
            // InitializeComponents having assigned them first; a field reassigned later would not
            // appear here.
            this._itemHolders = new List<ContainerNode>
            {
                this._itemHolder_0, this._itemHolder_1, this._itemHolder_2,
                this._itemHolder_3, this._itemHolder_4, this._itemHolder_5,
                this._itemHolder_6, this._itemHolder_7, this._itemHolder_8,
                this._itemHolder_9, this._itemHolder_10, this._itemHolder_11
            };

            this._jackpotPanelItemHolders = new List<ContainerNode>
            {
                this._jackpot_item_holder_0, this._jackpot_item_holder_1,
                this._jackpot_item_holder_2, this._jackpot_item_holder_3,
                this._jackpot_item_holder_4
            };
            // Key 4 is absent, so a lookup for multiplier 4 finds no entry.
            this._multiplierStates = new Dictionary<int, Action>
            {
                {1, PickIndicator_Pick},
                {2, PickIndicator_PickX2},
                {3, PickIndicator_PickX3},
                {5, PickIndicator_PickX5}
            };
        }


        /// <summary>
        /// Posts show to popupStates and returns a task bound to the control's _cancelationToken,
        /// unlike PopupStates_Show, which only sends the event and gives nothing to wait on.
        /// </summary>
        public System.Threading.Tasks.Task ShowAsync() =>
            this._popupStates.PostStateMachineEventAsync("show").
                WithCancellation(this._cancelationToken);

        /// <summary>
        /// Uses the List indexer, so an index outside 0 to 11 throws ArgumentOutOfRangeException
        /// rather than returning null.
        /// </summary>
        public ContainerNode GetItemHolder(int itemIndex) =>
            this._itemHolders[itemIndex];

        /// <summary>
        /// An index outside 0 to 4 throws ArgumentOutOfRangeException.
        /// </summary>
        public ContainerNode GetJackpotItemHolder(int itemIndex) =>
            this._jackpotPanelItemHolders[itemIndex];

        public RenderStatesNode GetTransitionHolder() => this._transition_holder;

        /// <summary>
        /// Only 1, 2, 3 and 5 send an event; any other value, such as 0 or 4, matches no case and
        /// leaves the pick indicator in its current state. For example, 3 sends pick_x3.
        /// </summary>
        public void SetPickIndicatorState(long multiplier)
        {
            switch (multiplier)
            {
                case 1:
                    this.PickIndicator_Pick();
                    break;
                case 2:
                    this.PickIndicator_PickX2();
                    break;
                case 3:
                    this.PickIndicator_PickX3();
                    break;
                case 5:
                    this.PickIndicator_PickX5();
                    break;
            }
        }

        /// <summary>
        /// Writes the count into amount before posting win to the counter, so the counter's win
        /// state shows the new value; for example, fsCount 8 sets the text to "8". The same token
        /// goes to both the post and WithCancellation.
        /// </summary>
        public System.Threading.Tasks.Task
            ShowBadgeAsync(int fsCount, System.Threading.CancellationToken token)
        {
            this._amount.TextRenderer.Text = fsCount.ToString();

            return this._counter.PostStateMachineEventAsync("win", token).WithCancellation(token);
        }

        /// <summary>
        /// Starting the music moves sounds to match, and StopMusic moves it back to default; both
        /// are one-shot SendEvent calls.
        /// </summary>
        public void PlayMusic() => Sounds_Match();

        public void StopMusic() => Sounds_Default();

        public void PopupStates_Default() =>
            this._popupStates.StateMachine.SendEvent("default");

        public void PopupStates_Show() =>
            this._popupStates.StateMachine.SendEvent("show");

        /// <summary>
        /// The Bg_ methods change only bg; bg_reels has its own state machine and is switched
        /// through the BgReels_ methods.
        /// </summary>
        public void Bg_Bg0() =>
            this._bg.StateMachine.SendEvent("bg_0");

        public void Bg_Bg1() =>
            this._bg.StateMachine.SendEvent("bg_1");

        public void BgReels_Bg0() =>
            this._bg_reels.StateMachine.SendEvent("bg_0");

        public void BgReels_Bg1() =>
            this._bg_reels.StateMachine.SendEvent("bg_1");

        public void PickIndicator_Default() =>
            this._pickIndicator.StateMachine.SendEvent("default");

        public void PickIndicator_Pick() =>
            this._pickIndicator.StateMachine.SendEvent("pick");

        /// <summary>
        /// Each pick event has a _static counterpart that is sent as its own event;
        /// SetPickIndicatorState only sends the events without _static.
        /// </summary>
        public void PickIndicator_PickStatic() =>
            this._pickIndicator.StateMachine.SendEvent("pick_static");

        public void PickIndicator_PickX2() =>
            this._pickIndicator.StateMachine.SendEvent("pick_x2");

        public void PickIndicator_PickX2Static() =>
            this._pickIndicator.StateMachine.SendEvent("pick_x2_static");

        public void PickIndicator_PickX3() =>
            this._pickIndicator.StateMachine.SendEvent("pick_x3");

        public void PickIndicator_PickX3Static() =>
            this._pickIndicator.StateMachine.SendEvent("pick_x3_static");

        public void PickIndicator_PickX5() =>
            this._pickIndicator.StateMachine.SendEvent("pick_x5");

        public void PickIndicator_PickX5Static() =>
            this._pickIndicator.StateMachine.SendEvent("pick_x5_static");

        public void Counter_Hide() =>
            this._counter.StateMachine.SendEvent("hide");

        /// <summary>
        /// Sends the same win event as ShowBadgeAsync, but it leaves amount unchanged and returns
        /// no task.
        /// </summary>
        public void Counter_Win() =>
            this._counter.StateMachine.SendEvent("win");

        public void Counter_Static() =>
            this._counter.StateMachine.SendEvent("static");

        public void Sounds_Default() =>
            this._sounds.StateMachine.SendEvent("default");

        public void Sounds_Match() =>
            this._sounds.StateMachine.SendEvent("match");

        /// <summary>
        /// Order matters: popupStates must be found first because every later lookup searches
        /// inside it, and _items, _slot_top_panel and _counter must be set before their child
        /// holders and amount are looked up. base.InitializeComponents runs once all fields are
        /// assigned.
        /// </summary>
        protected override void InitializeComponents()
        {
            this._popupStates = this._sceneObject.FindById<ControlNode>("popupStates");
            this._bg = this._popupStates.FindById<ControlNode>("bg");
            this._bg_reels = this._popupStates.FindById<ControlNode>("bg_reels");
            this._items = this._popupStates.FindById<ContainerNode>("items");
            this._pickIndicator = this._popupStates.FindById<ControlNode>("pickIndicator");
            this._slot_top_panel = this._popupStates.FindById<ContainerNode>("slot_top_panel");
            this._character_holder = this._popupStates.FindById<ContainerNode>("character_holder");
            this._counter = this._popupStates.FindById<ControlNode>("counter");
            this._sounds = this._popupStates.FindById<ControlNode>("sounds");
            this._transition_holder = this._popupStates.FindById<RenderStatesNode>("transition_holder");
            this._itemHolder_0 = this._items.FindById<ContainerNode>("itemHolder_0");
            this._itemHolder_1 = this._items.FindById<ContainerNode>("itemHolder_1");
            this._itemHolder_2 = this._items.FindById<ContainerNode>("itemHolder_2");
            this._itemHolder_3 = this._items.FindById<ContainerNode>("itemHolder_3");
            this._itemHolder_4 = this._items.FindById<ContainerNode>("itemHolder_4");
            this._itemHolder_5 = this._items.FindById<ContainerNode>("itemHolder_5");
            this._itemHolder_6 = this._items.FindById<ContainerNode>("itemHolder_6");
            this._itemHolder_7 = this._items.FindById<ContainerNode>("itemHolder_7");
            this._itemHolder_8 = this._items.FindById<ContainerNode>("itemHolder_8");
            this._itemHolder_9 = this._items.FindById<ContainerNode>("itemHolder_9");
            this._itemHolder_10 = this._items.FindById<ContainerNode>("itemHolder_10");
            this._itemHolder_11 = this._items.FindById<ContainerNode>("itemHolder_11");
            this._jackpot_item_holder_0 = this._slot_top_panel.FindById<ContainerNode>("jackpot_item_holder_0");
            this._jackpot_item_holder_1 = this._slot_top_panel.FindById<ContainerNode>("jackpot_item_holder_1");
            this._jackpot_item_holder_2 = this._slot_top_panel.FindById<ContainerNode>("jackpot_item_holder_2");
            this._jackpot_item_holder_3 = this._slot_top_panel.FindById<ContainerNode>("jackpot_item_holder_3");
            this._jackpot_item_holder_4 = this._slot_top_panel.FindById<ContainerNode>("jackpot_item_holder_4");
            this._amount = this._counter.FindById<BitmapTextNode>("amount");

            base.InitializeComponents();
        }
    }
}
