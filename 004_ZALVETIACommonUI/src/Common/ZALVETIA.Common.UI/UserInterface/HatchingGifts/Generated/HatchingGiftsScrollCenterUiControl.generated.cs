/*
 * Wraps the hatching gifts popup. InitializeComponents resolves its named nodes, nearly all
 * directly under popupStates, and OnInitialize then gathers the three hatching scroll holders into
 * an ordered list. Callers receive container nodes to fill (bonus area, gems area, maxed-out
 * content and tooltip, odds disclosure) and subscribe to close and info clicks that forward to the
 * button nodes. The popup, character, maxed-out panel and sound are driven through string events
 * from States. Only closing is awaitable, through CloseAsync; music and the other transitions are
 * plain event sends.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UI.UserInterface.OddsDisclosure;
using Slots.Common.Scene.Resources;
using Monosyne.Fsm;
using Monosyne.Ext;


namespace ZALVETIA.Common.UI.UserInterface.HatchingGifts
{

    [SceneResource("HatchingGifts/ScrollCenter/scene.object")]
    public class HatchingGiftsScrollCenterUiControl : PopupV3Layout<Unit>, IOddsHolderUiControl
    {
        public HatchingGiftsScrollCenterUiControl(ContainerNode node) : base(node)
        {

        }

        /// <summary>
        /// Handlers go straight onto the close button node. _closeBtn is assigned only in
        /// InitializeComponents, so subscribing earlier dereferences null.
        /// </summary>
        public event Action CloseClicked
        {
            add => _closeBtn.Clicked += value;
            remove => _closeBtn.Clicked -= value;
        }

        public event Action InfoClicked
        {
            add => _infoBtn.Clicked += value;
            remove => _infoBtn.Clicked -= value;
        }

        protected  ControlNode _popupStates;
        protected  ControlNode _characterSpine;
        protected  ButtonNode _closeBtn;
        protected  ControlNode _maxedOutStates;
        protected  ButtonNode _infoBtn;
        protected  ContainerNode _bonusScrollAreaHolder;
        protected  ContainerNode _hatchingScrollAreaHolder1;
        protected  ContainerNode _hatchingScrollAreaHolder2;
        protected  ContainerNode _hatchingScrollAreaHolder3;
        protected  ContainerNode _gemsAreaHolder;
        protected  ContainerNode _maxedOutTooltipHolder;
        protected  ControlNode _soundStates;
        protected  ContainerNode _oddsDisclosureHolder;
        protected  ContainerNode _maxedOutHolder;

        /// <summary>
        /// Starts as an empty array, so anything reading it before OnInitialize gets zero holders
        /// rather than null. Afterwards, indexes 0, 1 and 2 map to holders 1, 2 and 3.
        /// </summary>
        public IReadOnlyList<ContainerNode> HatchingScrollHolders { get; private set; } = Array.Empty<ContainerNode>();
        public ContainerNode BonusScrollAreaHolder => _bonusScrollAreaHolder;
        public ContainerNode GemsAreaHolder => _gemsAreaHolder;
        public ContainerNode MaxedOutHolder => _maxedOutHolder;
        public ContainerNode MaxedOutTooltipHolder => _maxedOutTooltipHolder;
        public ContainerNode OddsDisclosureHolder => _oddsDisclosureHolder;

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The list captures whatever the three fields hold at this point, so it depends on
            // InitializeComponents having assigned them. base.OnInitialize runs before it.
            HatchingScrollHolders = new List<ContainerNode>()
            {
                _hatchingScrollAreaHolder1,
                _hatchingScrollAreaHolder2,
                _hatchingScrollAreaHolder3
            };
        }

        /// <summary>
        /// Posts outro to the popup machine and returns its task with the token passed through, so
        /// callers can await the close.
        /// </summary>
        public Task CloseAsync(CancellationToken token) =>
            _popupStates.PostStateMachineEventAsync(States.Outro, token);

        /// <summary>
        /// Music is switched only through the soundStates machine's on and off events.
        /// </summary>
        public void PlayMusic() => 
            SoundStates_On();

        public void StopMusic() => 
            SoundStates_Off();

        /// <summary>
        /// Event names used across the popup's machines. idle_repeat is the only string whose form
        /// differs from its constant name.
        /// </summary>
        public static class States
        {
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string Empty = "empty";
            public const string Default = "default";
            public const string Idle = "idle";
            public const string IdleRepeat = "idle_repeat";
            public const string Up = "up";
            public const string Hide = "hide";
            public const string Show = "show";
            public const string On = "on";
            public const string Off = "off";
        }

        public void PopupStates_Intro() =>
            _popupStates.StateMachine.SendEvent(States.Intro);
        public void PopupStates_Static() =>
            _popupStates.StateMachine.SendEvent(States.Static);
        public void PopupStates_Outro() =>
            _popupStates.StateMachine.SendEvent(States.Outro);
        public void PopupStates_Empty() =>
            _popupStates.StateMachine.SendEvent(States.Empty);
        public void CharacterSpine_Default() =>
            _characterSpine.StateMachine.SendEvent(States.Default);
        public void CharacterSpine_Idle() =>
            _characterSpine.StateMachine.SendEvent(States.Idle);
        public void CharacterSpine_IdleRepeat() =>
            _characterSpine.StateMachine.SendEvent(States.IdleRepeat);
        public void CloseBtn_Up() =>
            _closeBtn.StateMachine.SendEvent(States.Up);
        public void MaxedOutStates_Hide() =>
            _maxedOutStates.StateMachine.SendEvent(States.Hide);
        public void MaxedOutStates_Show() =>
            _maxedOutStates.StateMachine.SendEvent(States.Show);
        public void InfoBtn_Up() =>
            _infoBtn.StateMachine.SendEvent(States.Up);
        public void SoundStates_On() =>
            _soundStates.StateMachine.SendEvent(States.On);
        public void SoundStates_Off() =>
            _soundStates.StateMachine.SendEvent(States.Off);

        /// <summary>
        /// Ids are matched exactly as written, including the capitalised InfoBtn and
        /// OddsDisclosureHolder. Every lookup searches under popupStates except maxedOutHolder,
        /// which searches under _maxedOutStates and must stay after that line.
        /// base.InitializeComponents runs once all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popupStates = _sceneObject.FindById<ControlNode>("popupStates");
            _characterSpine = _popupStates.FindById<ControlNode>("characterSpine");
            _closeBtn = _popupStates.FindById<ButtonNode>("closeBtn");
            _maxedOutStates = _popupStates.FindById<ControlNode>("maxedOutStates");
            _infoBtn = _popupStates.FindById<ButtonNode>("InfoBtn");
            _bonusScrollAreaHolder = _popupStates.FindById<ContainerNode>("bonusScrollAreaHolder");
            _hatchingScrollAreaHolder1 = _popupStates.FindById<ContainerNode>("hatchingScrollAreaHolder1");
            _hatchingScrollAreaHolder2 = _popupStates.FindById<ContainerNode>("hatchingScrollAreaHolder2");
            _hatchingScrollAreaHolder3 = _popupStates.FindById<ContainerNode>("hatchingScrollAreaHolder3");
            _gemsAreaHolder = _popupStates.FindById<ContainerNode>("gemsAreaHolder");
            _maxedOutTooltipHolder = _popupStates.FindById<ContainerNode>("maxedOutTooltipHolder");
            _soundStates = _popupStates.FindById<ControlNode>("soundStates");
            _oddsDisclosureHolder = _popupStates.FindById<ContainerNode>("OddsDisclosureHolder");
            _maxedOutHolder = _maxedOutStates.FindById<ContainerNode>("maxedOutHolder");

            base.InitializeComponents();
        }
    }
}
