/*
 * A wheel bonus popup that binds named nodes from its scene object, fills the jackpot labels from
 * a number array, and drives the scene's animations and sounds. InitializeComponents resolves
 * every node by id, walking down from the "show" node, and must run before any other member is
 * used. ShowPopup writes the values and then sends the wheel container into its show state. The
 * remaining public methods each send one named event to one node's state machine, so callers
 * decide the order of appear, spin, win and sound steps. The spin button's click is exposed
 * straight through the SpinButtonClicked event.
 */
using System;
using Monosyne.Ext;
using Monosyne.Extensions;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.ExternalBonusGame.Bonus343
{
    /// <summary>
    /// Plain data holder for a jackpot amount, a coin amount and a win type string.
    /// </summary>
    public class Bonus343PopupResult
    {
        public double JackpotAmount { get; set; }
        public double CoinAmount { get; set; }
        public string WinType { get; set; }
    }
    
    /// <summary>
    /// The layout comes from the scene resource path in the attribute. The popup's result type is
    /// ExternalBonusGameScreenResult, which carries no data.
    /// </summary>
    [DynamicSceneResource("SlotBonuses/Bonus{343}/wheelPopup.object")]
    public class Bonus343WheelPopup : PopupV3Layout<ExternalBonusGameScreenResult>, IExternalBonusGameScreen
    {
        /// <summary>
        /// The accessors attach handlers straight to the button's Clicked event and keep no list of
        /// their own. Subscribing before InitializeComponents has set _spin_button throws a
        /// NullReferenceException.
        /// </summary>
        public event Action SpinButtonClicked
        {
            add => _spin_button.Clicked += value;
            remove => _spin_button.Clicked -= value;
        }

        /// <summary>
        /// Node references filled by InitializeComponents. Each one is searched for inside a node
        /// bound earlier, which mirrors the nesting in the scene tree.
        /// </summary>
        protected ProjectionBoundsNode _show;
        protected ControlNode _wheel_container;
        protected ControlNode _sound_wheelClick;
        protected ControlNode _sound_VO;
        protected ControlNode _sound_bgMusic;
        protected ControlNode _bg_bonus;
        protected ControlNode _wheel_show;
        protected RenderStatesNode _jackpot;
        protected ContainerNode _wheel_content;
        protected ControlNode _wheel_honey;
        protected ContainerNode _jackpot_item_1;
        protected ContainerNode _jackpot_item_2;
        protected ContainerNode _jackpot_item_3;
        protected ContainerNode _jackpot_item_4;
        protected ContainerNode _social_jackpot;
        protected ContainerNode _wheel;
        protected ControlNode _selector;
        protected ButtonNode _spin_button;
        protected BitmapTextNode _jackpot_1;
        protected BitmapTextNode _jackpot_2;
        protected BitmapTextNode _jackpot_3;
        protected BitmapTextNode _jackpot_4;
        protected ContainerNode _jackpot_5;
        /// <summary>
        /// The containers item_0 through item_9, all found directly under _wheel.
        /// </summary>
        protected ContainerNode _item_0;
        protected ContainerNode _item_1;
        protected ContainerNode _item_2;
        protected ContainerNode _item_3;
        protected ContainerNode _item_4;
        protected ContainerNode _item_5;
        protected ContainerNode _item_6;
        protected ContainerNode _item_7;
        protected ContainerNode _item_8;
        protected ContainerNode _item_9;
        protected BitmapTextNode _symbol_txt;

        public Bonus343WheelPopup(ContainerNode node) : base(node)
        {

        }

        /// <summary>
        /// Needs at least five values: data[0] to data[3] go to jackpot_1 to jackpot_4, and data[4]
        /// goes to _symbol_txt. Any further values are ignored, and fewer than five throw
        /// IndexOutOfRangeException. For example, {10, 20, 30, 40, 5} fills the four jackpot labels
        /// with 10 to 40 and the symbol label with 5.
        /// </summary>
        public void ShowPopup(double[] data)
        {
            var textNodes = new [] {_jackpot_1, _jackpot_2, _jackpot_3, _jackpot_4, _symbol_txt};
            for (var i = 0; i < textNodes.Length; i++)
            {
                textNodes[i].TextRenderer.Text = data[i].ToCommaSeparatedString();
            }

            // Text is written before the show event is sent, so the values are already in place
            // when the container's show state starts.
            WheelContainer_Show();
        }

        /// <summary>
        /// Event names sent to node state machines. Several nodes share the same name, for example
        /// Default or Stop, and each helper below pairs one node with one of these.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Static = "static";
            public const string Spin = "spin";
            public const string WheelAppear = "wheel_appear";
            public const string WheelAppearRepeat = "wheel_appear_repeat";
            public const string Win = "win";
            public const string Up = "up";
            public const string Dis = "dis";
            public const string WheelHoneyLoop = "wheel_honey_loop";
            public const string WheelHoneyLoopRepeat = "wheel_honey_loop_repeat";
            public const string Stop = "stop";
            public const string Play = "play";
        }

        public void PlayMusic()
        {
        }

        public void StopMusic()
        {
        }
        
        

        /// <summary>
        /// Every helper from here on only calls SendEvent on one node's state machine and keeps no
        /// state, so the class itself enforces no sequence between them.
        /// </summary>
        public void WheelContainer_Default()
        {
            _wheel_container.StateMachine.SendEvent(States.Default);
        }

        public void WheelContainer_Show()
        {
            _wheel_container.StateMachine.SendEvent(States.Show);
        }

        public void WheelContainer_Static()
        {
            _wheel_container.StateMachine.SendEvent(States.Static);
        }

        public void WheelContainer_Spin()
        {
            _wheel_container.StateMachine.SendEvent(States.Spin);
        }

        public void WheelShow_Default()
        {
            _wheel_show.StateMachine.SendEvent(States.Default);
        }

        public void WheelShow_WheelAppear()
        {
            _wheel_show.StateMachine.SendEvent(States.WheelAppear);
        }

        public void WheelShow_WheelAppearRepeat()
        {
            _wheel_show.StateMachine.SendEvent(States.WheelAppearRepeat);
        }

        public void Selector_Default()
        {
            _selector.StateMachine.SendEvent(States.Default);
        }

        public void Selector_Win()
        {
            _selector.StateMachine.SendEvent(States.Win);
        }

        /// <summary>
        /// Up and Dis are sent to the spin button's own state machine, apart from its Clicked
        /// event.
        /// </summary>
        public void SpinButton_Up()
        {
            _spin_button.StateMachine.SendEvent(States.Up);
        }

        public void SpinButton_Dis()
        {
            _spin_button.StateMachine.SendEvent(States.Dis);
        }

        public void WheelHoney_Default()
        {
            _wheel_honey.StateMachine.SendEvent(States.Default);
        }

        public void WheelHoney_WheelHoneyLoop()
        {
            _wheel_honey.StateMachine.SendEvent(States.WheelHoneyLoop);
        }

        public void WheelHoney_WheelHoneyLoopRepeat()
        {
            _wheel_honey.StateMachine.SendEvent(States.WheelHoneyLoopRepeat);
        }

        /// <summary>
        /// The sound nodes are driven the same way as the visual ones, through Play and Stop events
        /// on their state machines.
        /// </summary>
        public void SoundWheelClick_Stop()
        {
            _sound_wheelClick.StateMachine.SendEvent(States.Stop);
        }

        public void SoundWheelClick_Play()
        {
            _sound_wheelClick.StateMachine.SendEvent(States.Play);
        }

        public void SoundVO_Stop()
        {
            _sound_VO.StateMachine.SendEvent(States.Stop);
        }

        public void SoundVO_Play()
        {
            _sound_VO.StateMachine.SendEvent(States.Play);
        }

        public void SoundBgMusic_Stop()
        {
            _sound_bgMusic.StateMachine.SendEvent(States.Stop);
        }

        public void SoundBgMusic_Play()
        {
            _sound_bgMusic.StateMachine.SendEvent(States.Play);
        }

        /// <summary>
        /// The order of lookups matters because each search starts from a node found on an earlier
        /// line. For example, _jackpot must be set before jackpot_item_1 to jackpot_item_4, and
        /// _jackpot_5 before _symbol_txt. The base initialization runs only after all fields are
        /// bound.
        /// </summary>
        protected override void InitializeComponents()
        {
            _show = _sceneObject.FindById<ProjectionBoundsNode>("show");
            _wheel_container = _show.FindById<ControlNode>("wheel_container");
            _sound_wheelClick = _show.FindById<ControlNode>("sound_wheelClick");
            _sound_VO = _show.FindById<ControlNode>("sound_VO");
            _sound_bgMusic = _show.FindById<ControlNode>("sound_bgMusic");
            _bg_bonus = _wheel_container.FindById<ControlNode>("bg_bonus");
            _wheel_show = _wheel_container.FindById<ControlNode>("wheel_show");
            _jackpot = _wheel_container.FindById<RenderStatesNode>("jackpot");
            _wheel_content = _wheel_container.FindById<ContainerNode>("wheel_content");
            _wheel_honey = _wheel_container.FindById<ControlNode>("wheel_honey");
            _jackpot_item_1 = _jackpot.FindById<ContainerNode>("jackpot_item_1");
            _jackpot_item_2 = _jackpot.FindById<ContainerNode>("jackpot_item_2");
            _jackpot_item_3 = _jackpot.FindById<ContainerNode>("jackpot_item_3");
            _jackpot_item_4 = _jackpot.FindById<ContainerNode>("jackpot_item_4");
            _social_jackpot = _jackpot.FindById<ContainerNode>("social_jackpot");
            _wheel = _wheel_content.FindById<ContainerNode>("wheel");
            _selector = _wheel_content.FindById<ControlNode>("selector");
            _spin_button = _wheel_content.FindById<ButtonNode>("spin_button");
            _jackpot_1 = _jackpot_item_1.FindById<BitmapTextNode>("jackpot_1");
            _jackpot_2 = _jackpot_item_2.FindById<BitmapTextNode>("jackpot_2");
            _jackpot_3 = _jackpot_item_3.FindById<BitmapTextNode>("jackpot_3");
            _jackpot_4 = _jackpot_item_4.FindById<BitmapTextNode>("jackpot_4");
            _jackpot_5 = _social_jackpot.FindById<ContainerNode>("jackpot_5");
            _item_0 = _wheel.FindById<ContainerNode>("item_0");
            _item_1 = _wheel.FindById<ContainerNode>("item_1");
            _item_2 = _wheel.FindById<ContainerNode>("item_2");
            _item_3 = _wheel.FindById<ContainerNode>("item_3");
            _item_4 = _wheel.FindById<ContainerNode>("item_4");
            _item_5 = _wheel.FindById<ContainerNode>("item_5");
            _item_6 = _wheel.FindById<ContainerNode>("item_6");
            _item_7 = _wheel.FindById<ContainerNode>("item_7");
            _item_8 = _wheel.FindById<ContainerNode>("item_8");
            _item_9 = _wheel.FindById<ContainerNode>("item_9");
            // The symbol label sits two levels under social_jackpot, inside jackpot_5. It is the
            // label that receives data[4] in ShowPopup.
            _symbol_txt = _jackpot_5.FindById<BitmapTextNode>("symbol_txt");

            base.InitializeComponents();
        }
    }
}
