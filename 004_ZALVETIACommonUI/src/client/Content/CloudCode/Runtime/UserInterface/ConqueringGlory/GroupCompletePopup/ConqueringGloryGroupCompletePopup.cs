/*
 * Runs the group-complete popup for the Conquering Glory collection by giving its scene nodes and
 * event names to GroupCompletePopupBase through overridden properties. InitializeComponents finds
 * every node under _content, except setName, which sits inside _nameOfGodContainer, and then calls
 * the base. OnInitialize builds HeroUpgradeStateDictionary, which maps each pet stage to an event
 * name on _beforeStates. The public helpers send single named events to the state machines of
 * _content, _beforeStates, _afterStates, _heroStates, _collectPrizeBtn and _coinBlast. The two
 * name setters write title-cased text.
 */
using Monosyne.Scene.V3;
using System.Collections.Generic;
using Monosyne.Scene.V3.Widgets;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.Album.GroupCompletePopup;
using Slots.Common.StateMachine;
using Slots.Common.EventStream;
using Monosyne.Fsm.Extensions;
using ZALVETIA.Common.Assets;
using Slots.Common.Animations;
using Slots.Common.Animations.Data;
using ZALVETIA.Common.Coins;
using Monosyne.Fsm;
using ZALVETIA.Mechanics.ConqueringGlory.Sets;
using ZALVETIA.Common.UI.CV;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Contexts;
using Slots.Common.Collections;
using Monosyne.Ext;
using Slots.Common.Utils;
using Monosyne.Scene.V3.Animations.Timeline;
using ZALVETIA.Common.Prefs;
using Newtonsoft.Json.Linq;
using Slots.Common.Prefs;
using ZALVETIA.Common.CollectiblesCommon.Album.Models.AudioCues;

namespace ZALVETIA.Common.UI.UserInterface.ConqueringGlory.GroupCompletePopup
{
    [DynamicSceneResource("{ConqueringGlory}/CompletedGroupPopup/scene.object")]
    public class ConqueringGloryGroupCompletePopup : GroupCompletePopupBase
    {
        /// <summary>
        /// Event names for every state machine in the popup. _beforeStates and _afterStates share
        /// the names B1 to B12, and Anim and Hide are also handed to the base through AnimState and
        /// HideState.
        /// </summary>
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string B1 = "b1";
            public const string B2 = "b2";
            public const string B3 = "b3";
            public const string B4 = "b4";
            public const string B5 = "b5";
            public const string B6 = "b6";
            public const string B7 = "b7";
            public const string B8 = "b8";
            public const string B9 = "b9";
            public const string B10 = "b10";
            public const string B11 = "b11";
            public const string B12 = "b12";
            public const string Appear = "appear";
            public const string Idle = "idle";
            public const string IdleRepeat = "idle_repeat";
            public const string NoSoundHover = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
            public const string Up = "up";
            public const string Default = "default";
            public const string Anim = "anim";
        }

        protected ControlNode _content;
        protected ControlNode _beforeStates;
        protected ControlNode _afterStates;
        protected ControlNode _heroStates;
        protected ButtonNode _collectPrizeBtn;
        protected BitmapTextNode _prize;
        protected RenderStatesNode _nameOfGodContainer;
        protected ContainerNode _setImageHolder;
        protected MultilineBitmapTextNode _setNameTxt;
        protected BitmapTextNode _setQuantityTxt;
        protected MultilineBitmapTextNode _setProgressTxt;
        protected RenderStatesNode _fx;
        protected ControlNode _coinBlast;
        /// <summary>
        /// Holds every node with id sparkles_1 under _content, collected with FindAllById instead
        /// of a single lookup.
        /// </summary>
        protected IReadOnlyCollection<VideoSpriteNode> _contentsparkles_1;
        protected BitmapTextNode _setName;

        /// <summary>
        /// This is the only public node override. The other node overrides are protected, so only
        /// the base class and subclasses can reach them.
        /// </summary>
        public override ContainerNode SetImageHolder
        {
            get
            {
                return _setImageHolder;
            }
        }

        /// <summary>
        /// Returns _coinBlast, the same node that CoinBlast_Default and CoinBlast_Anim drive, so
        /// whatever the base does through this property acts on that same state machine.
        /// </summary>
        protected override ControlNode CoinBlast
        {
            get
            {
                return _coinBlast;
            }
        }

        protected override ControlNode Content
        {
            get
            {
                return _content;
            }
        }

        protected override BitmapTextNode Prize
        {
            get
            {
                return _prize;
            }
        }

        protected override MultilineBitmapTextNode SetProgressText
        {
            get
            {
                return _setProgressTxt;
            }
        }

        protected override ButtonNode CollectPrizeButton
        {
            get
            {
                return _collectPrizeBtn;
            }
        }

        /// <summary>
        /// Gives the base the event name anim, which is also the event CoinBlast_Anim sends.
        /// Changing States.Anim changes both.
        /// </summary>
        protected override string AnimState
        {
            get
            {
                return States.Anim;
            }
        }

        /// <summary>
        /// Gives the base the name hide, which is the same event Content_Hide sends to _content.
        /// </summary>
        protected override string HideState
        {
            get
            {
                return States.Hide;
            }
        }

        public ConqueringGloryGroupCompletePopup(ContainerNode node) : base(node)
        {

        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Each entry receives the value _beforeStates holds at this moment, so that field must
            // already be assigned, and receives its event name twice. For example,
            // PetStages.minorGod becomes the key (int)PetStages.minorGod with b5 and b5. The
            // collection initializer uses Add, so two stages that cast to the same int would throw
            // ArgumentException. A stage not listed here has no entry.
            HeroUpgradeStateDictionary = new Dictionary<int, HeroUpgradeState>
            {
                { (int)PetStages.Dormant,  new HeroUpgradeState(_beforeStates, States.B1, States.B1) },
                { (int)PetStages.Hatched,  new HeroUpgradeState(_beforeStates, States.B2, States.B2) },
                { (int)PetStages.youngPet,  new HeroUpgradeState(_beforeStates, States.B3, States.B3) },
                { (int)PetStages.multicolourPet,  new HeroUpgradeState(_beforeStates, States.B4, States.B4) },
                { (int)PetStages.minorGod,  new HeroUpgradeState(_beforeStates, States.B5, States.B5) },
                { (int)PetStages.beastOrchidPet,  new HeroUpgradeState(_beforeStates, States.B6, States.B6) },
                { (int)PetStages.beastPet,  new HeroUpgradeState(_beforeStates, States.B7, States.B7) },
                { (int)PetStages.evilGod,  new HeroUpgradeState(_beforeStates, States.B8, States.B8) },
                { (int)PetStages.shadowPet,  new HeroUpgradeState(_beforeStates, States.B9, States.B9) },
                { (int)PetStages.forestPet,  new HeroUpgradeState(_beforeStates, States.B10, States.B10) },
                { (int)PetStages.dayPet,  new HeroUpgradeState(_beforeStates, States.B11, States.B11) },
                { (int)PetStages.nightPet,  new HeroUpgradeState(_beforeStates, States.B12, States.B12) }
            };
        }

        /// <summary>
        /// Writes the title-cased name into setName, the text node found inside
        /// _nameOfGodContainer.
        /// </summary>
        public override void SetGroupName(string groupName)
        {
            _setName.TextRenderer.Text = groupName.ToTitleCase();
        }

        /// <summary>
        /// Writes the title-cased name into _setNameTxt, a multiline node directly under _content
        /// that is separate from setName.
        /// </summary>
        public override void SetGroupNameUnderImage(string groupName)
        {
            _setNameTxt.TextRenderer.Text = groupName.ToTitleCase();
        }

        public void Content_Show()
        {
            _content.StateMachine.SendEvent(States.Show);
        }

        public void Content_Hide()
        {
            _content.StateMachine.SendEvent(States.Hide);
        }

        /// <summary>
        /// The BeforeStates helpers send B1 to B12 to _beforeStates, the same names stored in
        /// HeroUpgradeStateDictionary.
        /// </summary>
        public void BeforeStates_B1()
        {
            _beforeStates.StateMachine.SendEvent(States.B1);
        }

        public void BeforeStates_B2()
        {
            _beforeStates.StateMachine.SendEvent(States.B2);
        }

        public void BeforeStates_B3()
        {
            _beforeStates.StateMachine.SendEvent(States.B3);
        }

        public void BeforeStates_B4()
        {
            _beforeStates.StateMachine.SendEvent(States.B4);
        }

        public void BeforeStates_B5()
        {
            _beforeStates.StateMachine.SendEvent(States.B5);
        }

        public void BeforeStates_B6()
        {
            _beforeStates.StateMachine.SendEvent(States.B6);
        }

        public void BeforeStates_B7()
        {
            _beforeStates.StateMachine.SendEvent(States.B7);
        }

        public void BeforeStates_B8()
        {
            _beforeStates.StateMachine.SendEvent(States.B8);
        }

        public void BeforeStates_B9()
        {
            _beforeStates.StateMachine.SendEvent(States.B9);
        }

        public void BeforeStates_B10()
        {
            _beforeStates.StateMachine.SendEvent(States.B10);
        }

        public void BeforeStates_B11()
        {
            _beforeStates.StateMachine.SendEvent(States.B11);
        }

        public void BeforeStates_B12()
        {
            _beforeStates.StateMachine.SendEvent(States.B12);
        }

        /// <summary>
        /// The AfterStates helpers send the same B1 to B12 names to a separate machine,
        /// _afterStates, which is not used in HeroUpgradeStateDictionary.
        /// </summary>
        public void AfterStates_B1()
        {
            _afterStates.StateMachine.SendEvent(States.B1);
        }

        public void AfterStates_B2()
        {
            _afterStates.StateMachine.SendEvent(States.B2);
        }

        public void AfterStates_B3()
        {
            _afterStates.StateMachine.SendEvent(States.B3);
        }

        public void AfterStates_B4()
        {
            _afterStates.StateMachine.SendEvent(States.B4);
        }

        public void AfterStates_B5()
        {
            _afterStates.StateMachine.SendEvent(States.B5);
        }

        public void AfterStates_B6()
        {
            _afterStates.StateMachine.SendEvent(States.B6);
        }

        public void AfterStates_B7()
        {
            _afterStates.StateMachine.SendEvent(States.B7);
        }

        public void AfterStates_B8()
        {
            _afterStates.StateMachine.SendEvent(States.B8);
        }

        public void AfterStates_B9()
        {
            _afterStates.StateMachine.SendEvent(States.B9);
        }

        public void AfterStates_B10()
        {
            _afterStates.StateMachine.SendEvent(States.B10);
        }

        public void AfterStates_B11()
        {
            _afterStates.StateMachine.SendEvent(States.B11);
        }

        public void AfterStates_B12()
        {
            _afterStates.StateMachine.SendEvent(States.B12);
        }

        /// <summary>
        /// The hero helpers drive _heroStates. IdleRepeat sends idle_repeat, which uses an
        /// underscore, unlike the other event names.
        /// </summary>
        public void HeroStates_Appear()
        {
            _heroStates.StateMachine.SendEvent(States.Appear);
        }

        public void HeroStates_Idle()
        {
            _heroStates.StateMachine.SendEvent(States.Idle);
        }

        public void HeroStates_IdleRepeat()
        {
            _heroStates.StateMachine.SendEvent(States.IdleRepeat);
        }

        /// <summary>
        /// Both hover helpers target the state machine of _collectPrizeBtn and differ only in the
        /// event name they send.
        /// </summary>
        public void CollectPrizeBtn_NoSoundHover()
        {
            _collectPrizeBtn.StateMachine.SendEvent(States.NoSoundHover);
        }

        public void CollectPrizeBtn_YesSoundHover()
        {
            _collectPrizeBtn.StateMachine.SendEvent(States.YesSoundHover);
        }

        public void CollectPrizeBtn_Up()
        {
            _collectPrizeBtn.StateMachine.SendEvent(States.Up);
        }

        public void CoinBlast_Default()
        {
            _coinBlast.StateMachine.SendEvent(States.Default);
        }

        public void CoinBlast_Anim()
        {
            _coinBlast.StateMachine.SendEvent(States.Anim);
        }

        /// <summary>
        /// _content is found first because every other lookup searches inside it.
        /// _nameOfGodContainer must be found before setName, which is searched for inside it. The
        /// base call runs after every field has been set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _content = _sceneObject.FindById<ControlNode>("content");
            _beforeStates = _content.FindById<ControlNode>("beforeStates");
            _afterStates = _content.FindById<ControlNode>("afterStates");
            _heroStates = _content.FindById<ControlNode>("heroStates");
            _collectPrizeBtn = _content.FindById<ButtonNode>("collectPrizeBtn");
            _prize = _content.FindById<BitmapTextNode>("prize");
            _nameOfGodContainer = _content.FindById<RenderStatesNode>("nameOfGodContainer");
            _setImageHolder = _content.FindById<ContainerNode>("setImageHolder");
            _setNameTxt = _content.FindById<MultilineBitmapTextNode>("setNameTxt");
            _setQuantityTxt = _content.FindById<BitmapTextNode>("setQuantityTxt");
            _setProgressTxt = _content.FindById<MultilineBitmapTextNode>("setProgressTxt");
            _fx = _content.FindById<RenderStatesNode>("fx");
            _coinBlast = _content.FindById<ControlNode>("coinBlast");
            _contentsparkles_1 = _content.FindAllById<VideoSpriteNode>("sparkles_1");
            _setName = _nameOfGodContainer.FindById<BitmapTextNode>("setName");

            base.InitializeComponents();
        }
    }
}
