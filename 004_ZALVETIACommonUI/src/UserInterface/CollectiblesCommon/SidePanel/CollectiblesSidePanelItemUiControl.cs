/*
 * Controls one collectible item in a side panel that is built from a scene resource.
 * InitializeComponents looks up the item's child nodes under "resourceItemStates". Each small
 * public method sends one fixed event name to one node's state machine. SetItemInfo sets the "new"
 * indicator at once but only stores the rarity. StartRarityAnimation later plays the star
 * animation for that stored rarity through a lookup table built in OnInitialize. So SetItemInfo
 * should run before StartRarityAnimation, or the default rarity of 0 is used and falls back to one
 * star.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Fsm;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.SidePanel
{
    [NotUniquePerMoment(20)]
    [SceneResource("CollectiblesCommon/SidePanel/resourceItem.object", AsyncStates.PreloadedAuto)]
    public class CollectiblesSidePanelItemUiControl : LayoutElementUiControl
    {
        /// <summary>
        /// Maps each rarity from 1 to 5 to the method that starts that many stars' animation. It is
        /// null until OnInitialize builds it, so StartRarityAnimation called earlier throws.
        /// </summary>
        private Dictionary<int, Action> _rarityLevelStates;
        /// <summary>
        /// Holds the last rarity passed to SetItemInfo and is 0 until then. Any value that is not a
        /// table key is treated as one star.
        /// </summary>
        private int _rarityLevel;
        /// <summary>
        /// These names match the event strings sent by the methods below. The methods pass literal
        /// strings rather than these constants, so renaming an event means changing both places.
        /// </summary>
        public static class States
        {
            public const string Static = "static";
            public const string Anim = "anim";
            public const string Default = "default";
            public const string N1Stars = "1_stars";
            public const string N1StarsAnim = "1_stars_anim";
            public const string N2StarsAnim = "2_stars_anim";
            public const string N2Stars = "2_stars";
            public const string N3StarsAnim = "3_stars_anim";
            public const string N3Stars = "3_stars";
            public const string N4StarsAnim = "4_stars_anim";
            public const string N4Stars = "4_stars";
            public const string N5StarsAnim = "5_stars_anim";
            public const string N5Stars = "5_stars";
            public const string Up = "up";
            public const string Off = "off";
            public const string On = "on";
            public const string Init = "init";
            public const string Idle = "idle";
        }

        /// <summary>
        /// All other nodes except _bgItem and _badgeNew are searched for beneath this node, so it
        /// must be found first.
        /// </summary>
        protected ControlNode _resourceItemStates;
        protected ContainerNode _item;
        protected ContainerNode _powerItem;
        protected ControlNode _stars;
        protected ButtonNode _itembtn;
        protected ButtonNode _starsBtn;
        protected ControlNode _newIndicator;
        protected SpriteNode _bgItem;
        protected ControlNode _badgeNew;

        /// <summary>
        /// Exposes the item container so callers can place the item's image inside it.
        /// </summary>
        public ContainerNode ItemImageHolder => _item;
        public ContainerNode PowerItemImageHolder => _powerItem;

        public CollectiblesSidePanelItemUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Only the five animated star events are in the table. The still variants such as
            // "2_stars" are reached only by calling their methods directly.
            _rarityLevelStates = new Dictionary<int, Action>
            {
                { 1, Stars_1StarsAnim },
                { 2, Stars_2StarsAnim },
                { 3, Stars_3StarsAnim },
                { 4, Stars_4StarsAnim },
                { 5, Stars_5StarsAnim },
            };
        }

        /// <summary>
        /// The indicator switches immediately, while the rarity is only stored and plays nothing
        /// until StartRarityAnimation.
        /// </summary>
        public void SetItemInfo(bool isNew, int rarity)
        {
            if (isNew)
                NewIndicator_On();
            else
                NewIndicator_Off();

            // No range check here, so 0, negative or large values are stored as given.
            _rarityLevel = rarity;
        }

        /// <summary>
        /// Example: with rarity 3, the table gives Stars_3StarsAnim, which sends "3_stars_anim".
        /// With rarity 0 or 7 the key is missing, so the one-star animation plays.
        /// </summary>
        public void StartRarityAnimation()
        {
            if (!_rarityLevelStates.ContainsKey(_rarityLevel))
            {
                // Fallback for a rarity outside 1 to 5.
                _rarityLevelStates[1]();
            }
            else
                _rarityLevelStates[_rarityLevel]();
        }

        //Block: ResourceItemStates
        public void ResourceItemStates_Static()
        {
            _resourceItemStates.StateMachine.SendEvent("static");
        }
        public void ResourceItemStates_Anim()
        {
            _resourceItemStates.StateMachine.SendEvent("anim");
        }

        //Block: Stars
        public void Stars_Default()
        {
            // The still and animated star events go to the same "stars" state machine. Which
            // transitions that machine accepts is set by the scene resource.
            _stars.StateMachine.SendEvent("default");
        }
        public void Stars_1Stars()
        {
            _stars.StateMachine.SendEvent("1_stars");
        }
        public void Stars_1StarsAnim()
        {
            _stars.StateMachine.SendEvent("1_stars_anim");
        }
        public void Stars_2StarsAnim()
        {
            _stars.StateMachine.SendEvent("2_stars_anim");
        }
        public void Stars_2Stars()
        {
            _stars.StateMachine.SendEvent("2_stars");
        }
        public void Stars_3StarsAnim()
        {
            _stars.StateMachine.SendEvent("3_stars_anim");
        }
        public void Stars_3Stars()
        {
            _stars.StateMachine.SendEvent("3_stars");
        }
        public void Stars_4StarsAnim()
        {
            _stars.StateMachine.SendEvent("4_stars_anim");
        }
        public void Stars_4Stars()
        {
            _stars.StateMachine.SendEvent("4_stars");
        }
        public void Stars_5StarsAnim()
        {
            _stars.StateMachine.SendEvent("5_stars_anim");
        }
        public void Stars_5Stars()
        {
            _stars.StateMachine.SendEvent("5_stars");
        }

        //Block: Itembtn
        public void Itembtn_Up()
        {
            // Both button methods send "up" to the button's own state machine, not to
            // _resourceItemStates.
            _itembtn.StateMachine.SendEvent("up");
        }
        public void StarsBtn_Up()
        {
            _starsBtn.StateMachine.SendEvent("up");
        }

        //Block: NewIndicator
        public void NewIndicator_Off()
        {
            _newIndicator.StateMachine.SendEvent("off");
        }
        public void NewIndicator_On()
        {
            _newIndicator.StateMachine.SendEvent("on");
        }

        //Block: BadgeNew
        public void BadgeNew_Init()
        {
            _badgeNew.StateMachine.SendEvent("init");
        }
        public void BadgeNew_Idle()
        {
            _badgeNew.StateMachine.SendEvent("idle");
        }

        protected override void InitializeComponents()
        {
            // Order matters: _resourceItemStates must be found before the nodes beneath it. _item
            // must be found before _bgItem, and _newIndicator before _badgeNew, since each child
            // is searched inside the already-found parent.
            _resourceItemStates = _sceneObject.FindById<ControlNode>("resourceItemStates");
            _item = _resourceItemStates.FindById<ContainerNode>("item");
            _powerItem = _resourceItemStates.FindById<ContainerNode>("powerItem");
            _stars = _resourceItemStates.FindById<ControlNode>("stars");
            _itembtn = _resourceItemStates.FindById<ButtonNode>("Itembtn");
            _starsBtn = _resourceItemStates.FindById<ButtonNode>("starsBtn");
            _newIndicator = _resourceItemStates.FindById<ControlNode>("newIndicator");
            _bgItem = _item.FindById<SpriteNode>("bgItem");
            _badgeNew = _newIndicator.FindById<ControlNode>("BadgeNew");
            // The base call comes after every field is assigned.
            base.InitializeComponents();
        }
    }
}
