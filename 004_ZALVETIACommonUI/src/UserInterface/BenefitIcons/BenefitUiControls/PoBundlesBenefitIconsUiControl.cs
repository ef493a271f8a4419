/*
 * Drives a strip of up to six benefit icons by sending named events to state machines on scene
 * nodes. InitializeComponents finds each node by id, starting at benefitsIconsContainer and
 * working down into each numbered slot and its children. OnInitialize needs those fields already
 * set: it wraps each slot's nodes in a BenefitIcon and stores them in Icons, so Icons[0] is slot
 * 1. RenderBenefits is the main entry point. It clamps the number of icons to show, sends the
 * matching layout event to the container, lets each benefit state draw itself on its icon, and can
 * hide the title. The many one-line methods and the States constants expose the raw event names
 * for the container, each slot, bubble and text node, the title and the button.
 */
using System;
using System.Collections.Generic;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UI.UserInterface.BenefitIcons.Factory;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Math = System.Math;

namespace ZALVETIA.Common.UserInterface.BenefitIcons.BenefitUiControls
{
    /// <summary>
    /// Names the scene object this control is built from. Every id passed to FindById in
    /// InitializeComponents has to exist in that scene, under the parent it is searched from,
    /// because the rest of the class uses those lookups directly with no null checks.
    /// </summary>
    [SceneResource("BenefitIcons/BenefitIcons/benefitsIconsBundles.object")]
    [NotUniquePerMoment(4)]
    public class
        PoBundlesBenefitIconsUiControl : UiControl, UI.UserInterface.BenefitIcons.IBenefitsUiControl
    {
        /// <summary>
        /// Used only to hand to each BenefitIcon built in OnInitialize. One instance is shared by
        /// all six icons; this class never calls it.
        /// </summary>
        private readonly IBenefitIconsUiControlFactory _benefitIconsUiControlFactory;

        /// <summary>
        /// Root of every other lookup, and the node whose state machine gets the layout events
        /// (hideIcons and 1Icons to 6Icons). RenderBenefits chooses among them from the clamped
        /// icon count.
        /// </summary>
        protected ControlNode _benefitsIconsContainer;
        /// <summary>
        /// Slot root nodes, numbered as in the scene: _iconsStates1 backs Icons[0] and
        /// _iconsStates6 backs Icons[5]. Each slot's state machine takes the icon-kind events, such
        /// as chest, ticket or gems, through the matching IconsStatesN_ methods. Each slot is also
        /// the search root for its own children.
        /// </summary>
        protected ControlNode _iconsStates6;
        protected ControlNode _iconsStates5;
        protected ControlNode _iconsStates4;
        protected ControlNode _iconsStates3;
        protected ControlNode _iconsStates2;
        protected ControlNode _iconsStates1;
        /// <summary>
        /// Text-state nodes, paired by number with the slot nodes. Each takes txt, txt_bold, the
        /// star counts, the rarity levels and a few picture states through the StatesTxtN_ methods.
        /// Each is passed to the BenefitIcon with the same number and is the search root for its
        /// text children.
        /// </summary>
        protected ControlNode _statesTxt6;
        protected ControlNode _statesTxt5;
        protected ControlNode _statesTxt4;
        protected ControlNode _statesTxt3;
        protected ControlNode _statesTxt2;
        protected ControlNode _statesTxt1;
        /// <summary>
        /// Title node, switched by show and hide. RenderBenefits can hide it but never shows it, so
        /// a title hidden by one render stays hidden until PurchaseBenefits_Show is called.
        /// </summary>
        protected ControlNode _purchaseBenefits;
        /// <summary>
        /// Its Clicked event is forwarded to TooltipClicked in OnInitialize. Benefitsbutton_Up
        /// drives the button's own state machine separately.
        /// </summary>
        protected ButtonNode _benefitsbutton;
        /// <summary>
        /// Found by the id iconHolder inside each slot. The id is the same in every slot, which
        /// works only because each search starts from its own slot node. Passed to BenefitIcon as
        /// the second argument.
        /// </summary>
        protected ContainerNode _iconsStates6iconHolder;
        protected ContainerNode _iconsStates5iconHolder;
        protected ContainerNode _iconsStates4iconHolder;
        protected ContainerNode _iconsStates3iconHolder;
        protected ContainerNode _iconsStates2iconHolder;
        protected ContainerNode _iconsStates1iconHolder;
        /// <summary>
        /// Found under each slot by the id pegasusIconTooltip in InitializeComponents and kept in
        /// these protected fields.
        /// </summary>
        protected ContainerNode _iconsStates6pegasusIconTooltip;
        protected ContainerNode _iconsStates5pegasusIconTooltip;
        protected ContainerNode _iconsStates4pegasusIconTooltip;
        protected ContainerNode _iconsStates3pegasusIconTooltip;
        protected ContainerNode _iconsStates2pegasusIconTooltip;
        protected ContainerNode _iconsStates1pegasusIconTooltip;
        /// <summary>
        /// One notification container per slot. Each is passed to BenefitIcon and is also the
        /// search root for that slot's ticketsAmountTxt, so it must be found before that text node.
        /// </summary>
        protected ContainerNode _iconsStates6notification;
        protected ContainerNode _iconsStates5notification;
        protected ContainerNode _iconsStates4notification;
        protected ContainerNode _iconsStates3notification;
        protected ContainerNode _iconsStates2notification;
        protected ContainerNode _iconsStates1notification;
        /// <summary>
        /// Found under each slot by the id boxIconTooltip in InitializeComponents.
        /// </summary>
        protected ContainerNode _iconsStates6boxIconTooltip;
        protected ContainerNode _iconsStates5boxIconTooltip;
        protected ContainerNode _iconsStates4boxIconTooltip;
        protected ContainerNode _iconsStates3boxIconTooltip;
        protected ContainerNode _iconsStates2boxIconTooltip;
        protected ContainerNode _iconsStates1boxIconTooltip;
        /// <summary>
        /// Bubble nodes, one per slot, whose state machines take hide, little, medium and long.
        /// Each goes to its BenefitIcon and is the search root for the amountBubble text inside it,
        /// which sits one level deeper than the slot.
        /// </summary>
        protected ControlNode _iconsStates6amountBubbleStates;
        protected ControlNode _iconsStates5amountBubbleStates;
        protected ControlNode _iconsStates4amountBubbleStates;
        protected ControlNode _iconsStates3amountBubbleStates;
        protected ControlNode _iconsStates2amountBubbleStates;
        protected ControlNode _iconsStates1amountBubbleStates;
        /// <summary>
        /// Main text node inside each statesTxt node. It is passed to BenefitIcon right after its
        /// parent text-state node.
        /// </summary>
        protected BitmapTextNode _statesTxt6txt;
        protected BitmapTextNode _statesTxt5txt;
        protected BitmapTextNode _statesTxt4txt;
        protected BitmapTextNode _statesTxt3txt;
        protected BitmapTextNode _statesTxt2txt;
        protected BitmapTextNode _statesTxt1txt;
        /// <summary>
        /// Ticket text, found under each statesTxt node and passed to BenefitIcon after the main
        /// text.
        /// </summary>
        protected BitmapTextNode _statesTxt6ticketTxt;
        protected BitmapTextNode _statesTxt5ticketTxt;
        protected BitmapTextNode _statesTxt4ticketTxt;
        protected BitmapTextNode _statesTxt3ticketTxt;
        protected BitmapTextNode _statesTxt2ticketTxt;
        protected BitmapTextNode _statesTxt1ticketTxt;
        /// <summary>
        /// Extra-pick text, found under each statesTxt node by the id extraPickTxt.
        /// </summary>
        protected BitmapTextNode _statesTxt6extraPickTxt;
        protected BitmapTextNode _statesTxt5extraPickTxt;
        protected BitmapTextNode _statesTxt4extraPickTxt;
        protected BitmapTextNode _statesTxt3extraPickTxt;
        protected BitmapTextNode _statesTxt2extraPickTxt;
        protected BitmapTextNode _statesTxt1extraPickTxt;
        /// <summary>
        /// Layered text nodes found inside each slot's notification container, two levels below the
        /// slot. Each is passed to BenefitIcon before the container itself.
        /// </summary>
        protected LayeredBitmap2TextNode _iconsStates6notificationticketsAmountTxt;
        protected LayeredBitmap2TextNode _iconsStates5notificationticketsAmountTxt;
        protected LayeredBitmap2TextNode _iconsStates4notificationticketsAmountTxt;
        protected LayeredBitmap2TextNode _iconsStates3notificationticketsAmountTxt;
        protected LayeredBitmap2TextNode _iconsStates2notificationticketsAmountTxt;
        protected LayeredBitmap2TextNode _iconsStates1notificationticketsAmountTxt;
        /// <summary>
        /// Text node inside each slot's amountBubbleStates node. It is passed to BenefitIcon just
        /// before that bubble node.
        /// </summary>
        protected BitmapTextNode _iconsStates6amountBubbleStatesamountBubble;
        protected BitmapTextNode _iconsStates5amountBubbleStatesamountBubble;
        protected BitmapTextNode _iconsStates4amountBubbleStatesamountBubble;
        protected BitmapTextNode _iconsStates3amountBubbleStatesamountBubble;
        protected BitmapTextNode _iconsStates2amountBubbleStatesamountBubble;
        protected BitmapTextNode _iconsStates1amountBubbleStatesamountBubble;

        /// <summary>
        /// Set once in OnInitialize to six BenefitIcon objects in slot order, so it is null before
        /// that. RenderBenefits indexes it in step with the benefits list: benefit i is drawn on
        /// Icons[i], which is slot i+1.
        /// </summary>
        public IList<IBenefitIcon> Icons { get; private set; }
        /// <summary>
        /// Raised on each click of the benefits button through the handler added in OnInitialize.
        /// With no subscribers, the null-conditional invoke drops the click.
        /// </summary>
        public event Action TooltipClicked;


        /// <summary>
        /// Stores only the factory. The node fields are filled by InitializeComponents, not here,
        /// so nothing in this constructor may use them.
        /// </summary>
        public PoBundlesBenefitIconsUiControl(
            AbstractNode root,
            IBenefitIconsUiControlFactory benefitIconsUiControlFactory)
            : base(root)
        {
            _benefitIconsUiControlFactory = benefitIconsUiControlFactory;
        }

        /// <summary>
        /// Wires the button and builds Icons from the node fields, so it depends on
        /// InitializeComponents having already filled them. A field that is still unset here is
        /// captured in its BenefitIcon as it stands.
        /// </summary>
        protected override void OnInitialize()
        {
            // Base initialization runs before anything below touches the node fields or the
            // button.
            base.OnInitialize();
            // The lambda reads TooltipClicked when the click happens, not when it is wired, so
            // handlers added after initialization still get clicks. If OnInitialize ran a second
            // time, the button would hold two forwarding handlers and each click would raise
            // TooltipClicked twice.
            _benefitsbutton.Clicked += () => TooltipClicked?.Invoke();
            // Each BenefitIcon gets one slot's nodes in a fixed order: slot node, icon holder,
            // text-state node, main text, ticket text, ticket amount text, notification container,
            // bubble text, bubble state node, then the shared factory. The list runs from slot 1
            // to slot 6, and RenderBenefits relies on that order when it pairs benefits with icons
            // by index.
            Icons = new List<IBenefitIcon>
            {
                new BenefitIcon(_iconsStates1, _iconsStates1iconHolder, _statesTxt1, _statesTxt1txt,
                    _statesTxt1ticketTxt, _iconsStates1notificationticketsAmountTxt, _iconsStates1notification,
                    _iconsStates1amountBubbleStatesamountBubble, _iconsStates1amountBubbleStates,
                    _benefitIconsUiControlFactory),
                new BenefitIcon(_iconsStates2, _iconsStates2iconHolder, _statesTxt2, _statesTxt2txt,
                    _statesTxt2ticketTxt, _iconsStates2notificationticketsAmountTxt, _iconsStates2notification,
                    _iconsStates2amountBubbleStatesamountBubble, _iconsStates2amountBubbleStates,
                    _benefitIconsUiControlFactory),
                new BenefitIcon(_iconsStates3, _iconsStates3iconHolder, _statesTxt3, _statesTxt3txt,
                    _statesTxt3ticketTxt, _iconsStates3notificationticketsAmountTxt, _iconsStates3notification,
                    _iconsStates3amountBubbleStatesamountBubble, _iconsStates3amountBubbleStates,
                    _benefitIconsUiControlFactory),
                new BenefitIcon(_iconsStates4, _iconsStates4iconHolder, _statesTxt4, _statesTxt4txt,
                    _statesTxt4ticketTxt, _iconsStates4notificationticketsAmountTxt, _iconsStates4notification,
                    _iconsStates4amountBubbleStatesamountBubble, _iconsStates4amountBubbleStates,
                    _benefitIconsUiControlFactory),
                new BenefitIcon(_iconsStates5, _iconsStates5iconHolder, _statesTxt5, _statesTxt5txt,
                    _statesTxt5ticketTxt, _iconsStates5notificationticketsAmountTxt, _iconsStates5notification,
                    _iconsStates5amountBubbleStatesamountBubble, _iconsStates5amountBubbleStates,
                    _benefitIconsUiControlFactory),
                new BenefitIcon(_iconsStates6, _iconsStates6iconHolder, _statesTxt6, _statesTxt6txt,
                    _statesTxt6ticketTxt, _iconsStates6notificationticketsAmountTxt, _iconsStates6notification,
                    _iconsStates6amountBubbleStatesamountBubble, _iconsStates6amountBubbleStates,
                    _benefitIconsUiControlFactory)
            };
        }

        /// <summary>
        /// Entry k sets the container to k+1 icons: entry 0 sends 1Icons and entry 5 sends 6Icons.
        /// Because the property is expression-bodied, every read builds a new list; RenderBenefits
        /// reads it twice per call. Its Count of six also caps how many icons can be shown.
        /// </summary>
        public IList<Action> SetIconsNumberStateActions => new List<Action>
        {
            BenefitsIconsContainer_1Icons,
            BenefitsIconsContainer_2Icons,
            BenefitsIconsContainer_3Icons,
            BenefitsIconsContainer_4Icons,
            BenefitsIconsContainer_5Icons,
            BenefitsIconsContainer_6Icons
        };

        /// <summary>
        /// Shows up to iconsLimit benefits from the front of the list. It picks the container
        /// layout, lets each benefit state apply itself to its icon, then hides the title if
        /// withTitle is false. Slots past the shown count are not updated here; which slots are
        /// visible is left to the container's layout state. A null benefits list throws as soon as
        /// Count is read.
        /// </summary>
        public void RenderBenefits(IList<IBenefitIconState> benefits, int iconsLimit, bool withTitle)
        {
            // The count is the smallest of three values: the number of benefits, the six layout
            // actions, and the caller's limit. For example, 8 benefits with iconsLimit 4 gives
            // Min(8, Min(6, 4)) = 4. Three benefits with limit 10 gives 3, and 9 benefits with
            // limit 9 is capped at 6. A limit of 0 gives 0, and a negative limit gives a negative
            // count.
            var numberOfIconsToShow = Math.Min(benefits.Count, Math.Min(SetIconsNumberStateActions.Count, iconsLimit));
            // A count of zero or less takes the hide branch. An empty list or a non-positive limit
            // therefore clears the container instead of indexing the action list with a negative
            // index.
            if (numberOfIconsToShow > 0)
            {
                // Subtracting one turns the count into an action index. A count of 4 runs entry 3,
                // BenefitsIconsContainer_4Icons, which sends 4Icons. The count is at most 6 here,
                // so the highest index used is 5.
                SetIconsNumberStateActions[numberOfIconsToShow - 1].Invoke();
            }
            else
            {
                BenefitsIconsContainer_HideIcons();
            }
            // Each benefit state is visited with the icon at the same index, and Accept lets the
            // state decide how to draw itself on that icon. The loop stops at the clamped count,
            // which is no larger than benefits.Count or six, so neither list is read past its end
            // while Icons holds its six entries.
            for (var i = 0; i < numberOfIconsToShow; i++)
                benefits[i].Accept(Icons[i]);

            // This only hides. When withTitle is true the title keeps whatever state it already
            // had, including hidden from an earlier call.
            if (withTitle == false)
                PurchaseBenefits_Hide();
        }

        /// <summary>
        /// Sends hideIcons to the container. RenderBenefits uses this whenever the clamped count is
        /// zero or less.
        /// </summary>
        public void BenefitsIconsContainer_HideIcons()
        {
            _benefitsIconsContainer.StateMachine.SendEvent("hideIcons");
        }

        /// <summary>
        /// The six layout methods each send one NIcons event to the container's state machine.
        /// RenderBenefits reaches them through SetIconsNumberStateActions, where they are listed
        /// from one to six, not in the six-to-one order used here.
        /// </summary>
        public void BenefitsIconsContainer_6Icons()
        {
            _benefitsIconsContainer.StateMachine.SendEvent("6Icons");
        }

        /// <summary>
        /// Entry 4 of SetIconsNumberStateActions, chosen when five benefits are shown.
        /// </summary>
        public void BenefitsIconsContainer_5Icons()
        {
            _benefitsIconsContainer.StateMachine.SendEvent("5Icons");
        }

        /// <summary>
        /// Entry 3, chosen for four benefits, for example when the limit is 4 and more benefits are
        /// supplied.
        /// </summary>
        public void BenefitsIconsContainer_4Icons()
        {
            _benefitsIconsContainer.StateMachine.SendEvent("4Icons");
        }

        /// <summary>
        /// Entry 2, chosen for three benefits.
        /// </summary>
        public void BenefitsIconsContainer_3Icons()
        {
            _benefitsIconsContainer.StateMachine.SendEvent("3Icons");
        }

        /// <summary>
        /// Entry 1, chosen for two benefits.
        /// </summary>
        public void BenefitsIconsContainer_2Icons()
        {
            _benefitsIconsContainer.StateMachine.SendEvent("2Icons");
        }

        /// <summary>
        /// Entry 0, chosen when exactly one benefit is shown. Only Icons[0], the slot-1 nodes, is
        /// filled in that case.
        /// </summary>
        public void BenefitsIconsContainer_1Icons()
        {
            _benefitsIconsContainer.StateMachine.SendEvent("1Icons");
        }

        /// <summary>
        /// The IconsStates6_ methods switch slot 6, which is Icons[5], to one icon kind by sending
        /// that kind's event name to the slot's state machine. Slots 5 down to 1 repeat the same
        /// methods with the same event strings, each on its own slot node.
        /// </summary>
        public void IconsStates6_StatusPoints()
        {
            _iconsStates6.StateMachine.SendEvent("status_points");
        }

        public void IconsStates6_HyperPower()
        {
            _iconsStates6.StateMachine.SendEvent("hyper_power");
        }

        public void IconsStates6_Chest()
        {
            _iconsStates6.StateMachine.SendEvent("chest");
        }

        public void IconsStates6_Mgap()
        {
            _iconsStates6.StateMachine.SendEvent("mgap");
        }

        public void IconsStates6_Ticket()
        {
            _iconsStates6.StateMachine.SendEvent("ticket");
        }

        public void IconsStates6_BoostMode()
        {
            _iconsStates6.StateMachine.SendEvent("boost_mode");
        }

        public void IconsStates6_TimeUnits()
        {
            _iconsStates6.StateMachine.SendEvent("time_units");
        }

        /// <summary>
        /// time_units_2 is a separate event from time_units. Each name must match an event in the
        /// slot's state machine exactly.
        /// </summary>
        public void IconsStates6_TimeUnits2()
        {
            _iconsStates6.StateMachine.SendEvent("time_units_2");
        }

        public void IconsStates6_ExtraPicks()
        {
            _iconsStates6.StateMachine.SendEvent("extra_picks");
        }

        public void IconsStates6_SkipMissionCard()
        {
            _iconsStates6.StateMachine.SendEvent("skip_mission_card");
        }

        public void IconsStates6_ExtraKey()
        {
            _iconsStates6.StateMachine.SendEvent("extra_key");
        }

        public void IconsStates6_Box()
        {
            _iconsStates6.StateMachine.SendEvent("box");
        }

        public void IconsStates6_Bar()
        {
            _iconsStates6.StateMachine.SendEvent("bar");
        }

        public void IconsStates6_TreatPoints()
        {
            _iconsStates6.StateMachine.SendEvent("treatPoints");
        }

        /// <summary>
        /// newExtraPicks is a different event from extra_picks. The event names mix underscore and
        /// camel-case spelling, so copy the exact string instead of deriving it from the method
        /// name.
        /// </summary>
        public void IconsStates6_NewExtraPicks()
        {
            _iconsStates6.StateMachine.SendEvent("newExtraPicks");
        }

        public void IconsStates6_PetProgressBoost()
        {
            _iconsStates6.StateMachine.SendEvent("petProgressBoost");
        }

        public void IconsStates6_ExtraWheel()
        {
            _iconsStates6.StateMachine.SendEvent("extraWheel");
        }

        public void IconsStates6_ExtraBombs()
        {
            _iconsStates6.StateMachine.SendEvent("extraBombs");
        }

        public void IconsStates6_MegaBombs()
        {
            _iconsStates6.StateMachine.SendEvent("megaBombs");
        }

        public void IconsStates6_MachineFeatures()
        {
            _iconsStates6.StateMachine.SendEvent("machineFeatures");
        }

        public void IconsStates6_PromotionWheel()
        {
            _iconsStates6.StateMachine.SendEvent("promotionWheel");
        }

        /// <summary>
        /// Unlike most icon events, this name starts with a capital letter, as do ExpressSuperBonus
        /// and ExternalBonusGame. It is sent exactly as written.
        /// </summary>
        public void IconsStates6_CraftingJokerBox()
        {
            _iconsStates6.StateMachine.SendEvent("CraftingJokerBox");
        }

        public void IconsStates6_ExpressSuperBonus()
        {
            _iconsStates6.StateMachine.SendEvent("ExpressSuperBonus");
        }

        public void IconsStates6_ExternalBonusGame()
        {
            _iconsStates6.StateMachine.SendEvent("ExternalBonusGame");
        }

        public void IconsStates6_DigitDash()
        {
            _iconsStates6.StateMachine.SendEvent("digitDash");
        }

        public void IconsStates6_PetAccessory()
        {
            _iconsStates6.StateMachine.SendEvent("petAccessory");
        }

        public void IconsStates6_WashMe()
        {
            _iconsStates6.StateMachine.SendEvent("washMe");
        }

        public void IconsStates6_ScapeBox()
        {
            _iconsStates6.StateMachine.SendEvent("scapeBox");
        }

        public void IconsStates6_GoldenWheelBonus()
        {
            _iconsStates6.StateMachine.SendEvent("goldenWheelBonus");
        }

        public void IconsStates6_GamePass()
        {
            _iconsStates6.StateMachine.SendEvent("gamePass");
        }

        public void IconsStates6_SnapsBoosters()
        {
            _iconsStates6.StateMachine.SendEvent("snapsBoosters");
        }

        public void IconsStates6_ReelTravelersBooster()
        {
            _iconsStates6.StateMachine.SendEvent("reelTravelersBooster");
        }

        public void IconsStates6_LuckyItemBooster()
        {
            _iconsStates6.StateMachine.SendEvent("luckyItemBooster");
        }

        public void IconsStates6_SkinSpin()
        {
            _iconsStates6.StateMachine.SendEvent("skinSpin");
        }

        public void IconsStates6_SkinSpinSkuBox()
        {
            _iconsStates6.StateMachine.SendEvent("skinSpinSkuBox");
        }

        public void IconsStates6_CraftingPointsBooster()
        {
            _iconsStates6.StateMachine.SendEvent("craftingPointsBooster");
        }

        public void IconsStates6_Tokens()
        {
            _iconsStates6.StateMachine.SendEvent("tokens");
        }

        public void IconsStates6_PetBarExtender()
        {
            _iconsStates6.StateMachine.SendEvent("petBarExtender");
        }

        /// <summary>
        /// Sends std, which is a different string from the txt events used by the text-state nodes.
        /// </summary>
        public void IconsStates6_Std()
        {
            _iconsStates6.StateMachine.SendEvent("std");
        }

        public void IconsStates6_WinnerCard()
        {
            _iconsStates6.StateMachine.SendEvent("winnerCard");
        }

        public void IconsStates6_Goldies()
        {
            _iconsStates6.StateMachine.SendEvent("goldies");
        }

        public void IconsStates6_Gems()
        {
            _iconsStates6.StateMachine.SendEvent("gems");
        }

        /// <summary>
        /// The bubble methods drive slot 6's amountBubbleStates node. This is a different state
        /// machine from the slot's icon-kind events, so the icon kind and the bubble size are set
        /// by separate calls.
        /// </summary>
        public void IconsStates6amountBubbleStates_Hide()
        {
            _iconsStates6amountBubbleStates.StateMachine.SendEvent("hide");
        }

        /// <summary>
        /// little, medium and long are the visible bubble sizes. hide is sent by the method above.
        /// </summary>
        public void IconsStates6amountBubbleStates_Little()
        {
            _iconsStates6amountBubbleStates.StateMachine.SendEvent("little");
        }

        public void IconsStates6amountBubbleStates_Medium()
        {
            _iconsStates6amountBubbleStates.StateMachine.SendEvent("medium");
        }

        public void IconsStates6amountBubbleStates_Long()
        {
            _iconsStates6amountBubbleStates.StateMachine.SendEvent("long");
        }

        /// <summary>
        /// The same icon-kind events as slot 6, sent to slot 5, which is Icons[4] and is filled
        /// when five or more benefits are shown.
        /// </summary>
        public void IconsStates5_StatusPoints()
        {
            _iconsStates5.StateMachine.SendEvent("status_points");
        }

        public void IconsStates5_HyperPower()
        {
            _iconsStates5.StateMachine.SendEvent("hyper_power");
        }

        public void IconsStates5_Chest()
        {
            _iconsStates5.StateMachine.SendEvent("chest");
        }

        public void IconsStates5_Mgap()
        {
            _iconsStates5.StateMachine.SendEvent("mgap");
        }

        public void IconsStates5_Ticket()
        {
            _iconsStates5.StateMachine.SendEvent("ticket");
        }

        public void IconsStates5_BoostMode()
        {
            _iconsStates5.StateMachine.SendEvent("boost_mode");
        }

        public void IconsStates5_TimeUnits()
        {
            _iconsStates5.StateMachine.SendEvent("time_units");
        }

        public void IconsStates5_TimeUnits2()
        {
            _iconsStates5.StateMachine.SendEvent("time_units_2");
        }

        public void IconsStates5_ExtraPicks()
        {
            _iconsStates5.StateMachine.SendEvent("extra_picks");
        }

        public void IconsStates5_SkipMissionCard()
        {
            _iconsStates5.StateMachine.SendEvent("skip_mission_card");
        }

        public void IconsStates5_ExtraKey()
        {
            _iconsStates5.StateMachine.SendEvent("extra_key");
        }

        public void IconsStates5_Box()
        {
            _iconsStates5.StateMachine.SendEvent("box");
        }

        public void IconsStates5_Bar()
        {
            _iconsStates5.StateMachine.SendEvent("bar");
        }

        public void IconsStates5_TreatPoints()
        {
            _iconsStates5.StateMachine.SendEvent("treatPoints");
        }

        public void IconsStates5_NewExtraPicks()
        {
            _iconsStates5.StateMachine.SendEvent("newExtraPicks");
        }

        public void IconsStates5_PetProgressBoost()
        {
            _iconsStates5.StateMachine.SendEvent("petProgressBoost");
        }

        public void IconsStates5_ExtraWheel()
        {
            _iconsStates5.StateMachine.SendEvent("extraWheel");
        }

        public void IconsStates5_ExtraBombs()
        {
            _iconsStates5.StateMachine.SendEvent("extraBombs");
        }

        public void IconsStates5_MegaBombs()
        {
            _iconsStates5.StateMachine.SendEvent("megaBombs");
        }

        public void IconsStates5_MachineFeatures()
        {
            _iconsStates5.StateMachine.SendEvent("machineFeatures");
        }

        public void IconsStates5_PromotionWheel()
        {
            _iconsStates5.StateMachine.SendEvent("promotionWheel");
        }

        public void IconsStates5_CraftingJokerBox()
        {
            _iconsStates5.StateMachine.SendEvent("CraftingJokerBox");
        }

        public void IconsStates5_ExpressSuperBonus()
        {
            _iconsStates5.StateMachine.SendEvent("ExpressSuperBonus");
        }

        public void IconsStates5_ExternalBonusGame()
        {
            _iconsStates5.StateMachine.SendEvent("ExternalBonusGame");
        }

        public void IconsStates5_DigitDash()
        {
            _iconsStates5.StateMachine.SendEvent("digitDash");
        }

        public void IconsStates5_PetAccessory()
        {
            _iconsStates5.StateMachine.SendEvent("petAccessory");
        }

        public void IconsStates5_WashMe()
        {
            _iconsStates5.StateMachine.SendEvent("washMe");
        }

        public void IconsStates5_ScapeBox()
        {
            _iconsStates5.StateMachine.SendEvent("scapeBox");
        }

        public void IconsStates5_GoldenWheelBonus()
        {
            _iconsStates5.StateMachine.SendEvent("goldenWheelBonus");
        }

        public void IconsStates5_GamePass()
        {
            _iconsStates5.StateMachine.SendEvent("gamePass");
        }

        public void IconsStates5_SnapsBoosters()
        {
            _iconsStates5.StateMachine.SendEvent("snapsBoosters");
        }

        public void IconsStates5_ReelTravelersBooster()
        {
            _iconsStates5.StateMachine.SendEvent("reelTravelersBooster");
        }

        public void IconsStates5_LuckyItemBooster()
        {
            _iconsStates5.StateMachine.SendEvent("luckyItemBooster");
        }

        public void IconsStates5_SkinSpin()
        {
            _iconsStates5.StateMachine.SendEvent("skinSpin");
        }

        public void IconsStates5_SkinSpinSkuBox()
        {
            _iconsStates5.StateMachine.SendEvent("skinSpinSkuBox");
        }

        public void IconsStates5_CraftingPointsBooster()
        {
            _iconsStates5.StateMachine.SendEvent("craftingPointsBooster");
        }

        public void IconsStates5_Tokens()
        {
            _iconsStates5.StateMachine.SendEvent("tokens");
        }

        public void IconsStates5_PetBarExtender()
        {
            _iconsStates5.StateMachine.SendEvent("petBarExtender");
        }

        public void IconsStates5_Std()
        {
            _iconsStates5.StateMachine.SendEvent("std");
        }

        public void IconsStates5_WinnerCard()
        {
            _iconsStates5.StateMachine.SendEvent("winnerCard");
        }

        public void IconsStates5_Goldies()
        {
            _iconsStates5.StateMachine.SendEvent("goldies");
        }

        public void IconsStates5_Gems()
        {
            _iconsStates5.StateMachine.SendEvent("gems");
        }

        /// <summary>
        /// The bubble events for slot 5, sent to its own amountBubbleStates node.
        /// </summary>
        public void IconsStates5amountBubbleStates_Hide()
        {
            _iconsStates5amountBubbleStates.StateMachine.SendEvent("hide");
        }

        public void IconsStates5amountBubbleStates_Little()
        {
            _iconsStates5amountBubbleStates.StateMachine.SendEvent("little");
        }

        public void IconsStates5amountBubbleStates_Medium()
        {
            _iconsStates5amountBubbleStates.StateMachine.SendEvent("medium");
        }

        public void IconsStates5amountBubbleStates_Long()
        {
            _iconsStates5amountBubbleStates.StateMachine.SendEvent("long");
        }

        /// <summary>
        /// The icon-kind events for slot 4, which is Icons[3]. It is filled when four or more
        /// benefits are shown.
        /// </summary>
        public void IconsStates4_StatusPoints()
        {
            _iconsStates4.StateMachine.SendEvent("status_points");
        }

        public void IconsStates4_HyperPower()
        {
            _iconsStates4.StateMachine.SendEvent("hyper_power");
        }

        public void IconsStates4_Chest()
        {
            _iconsStates4.StateMachine.SendEvent("chest");
        }

        public void IconsStates4_Mgap()
        {
            _iconsStates4.StateMachine.SendEvent("mgap");
        }

        public void IconsStates4_Ticket()
        {
            _iconsStates4.StateMachine.SendEvent("ticket");
        }

        public void IconsStates4_BoostMode()
        {
            _iconsStates4.StateMachine.SendEvent("boost_mode");
        }

        public void IconsStates4_TimeUnits()
        {
            _iconsStates4.StateMachine.SendEvent("time_units");
        }

        public void IconsStates4_TimeUnits2()
        {
            _iconsStates4.StateMachine.SendEvent("time_units_2");
        }

        public void IconsStates4_ExtraPicks()
        {
            _iconsStates4.StateMachine.SendEvent("extra_picks");
        }

        public void IconsStates4_SkipMissionCard()
        {
            _iconsStates4.StateMachine.SendEvent("skip_mission_card");
        }

        public void IconsStates4_ExtraKey()
        {
            _iconsStates4.StateMachine.SendEvent("extra_key");
        }

        public void IconsStates4_Box()
        {
            _iconsStates4.StateMachine.SendEvent("box");
        }

        public void IconsStates4_Bar()
        {
            _iconsStates4.StateMachine.SendEvent("bar");
        }

        public void IconsStates4_TreatPoints()
        {
            _iconsStates4.StateMachine.SendEvent("treatPoints");
        }

        public void IconsStates4_NewExtraPicks()
        {
            _iconsStates4.StateMachine.SendEvent("newExtraPicks");
        }

        public void IconsStates4_PetProgressBoost()
        {
            _iconsStates4.StateMachine.SendEvent("petProgressBoost");
        }

        public void IconsStates4_ExtraWheel()
        {
            _iconsStates4.StateMachine.SendEvent("extraWheel");
        }

        public void IconsStates4_ExtraBombs()
        {
            _iconsStates4.StateMachine.SendEvent("extraBombs");
        }

        public void IconsStates4_MegaBombs()
        {
            _iconsStates4.StateMachine.SendEvent("megaBombs");
        }

        public void IconsStates4_MachineFeatures()
        {
            _iconsStates4.StateMachine.SendEvent("machineFeatures");
        }

        public void IconsStates4_PromotionWheel()
        {
            _iconsStates4.StateMachine.SendEvent("promotionWheel");
        }

        public void IconsStates4_CraftingJokerBox()
        {
            _iconsStates4.StateMachine.SendEvent("CraftingJokerBox");
        }

        public void IconsStates4_ExpressSuperBonus()
        {
            _iconsStates4.StateMachine.SendEvent("ExpressSuperBonus");
        }

        public void IconsStates4_ExternalBonusGame()
        {
            _iconsStates4.StateMachine.SendEvent("ExternalBonusGame");
        }

        public void IconsStates4_DigitDash()
        {
            _iconsStates4.StateMachine.SendEvent("digitDash");
        }

        public void IconsStates4_PetAccessory()
        {
            _iconsStates4.StateMachine.SendEvent("petAccessory");
        }

        public void IconsStates4_WashMe()
        {
            _iconsStates4.StateMachine.SendEvent("washMe");
        }

        public void IconsStates4_ScapeBox()
        {
            _iconsStates4.StateMachine.SendEvent("scapeBox");
        }

        public void IconsStates4_GoldenWheelBonus()
        {
            _iconsStates4.StateMachine.SendEvent("goldenWheelBonus");
        }

        public void IconsStates4_GamePass()
        {
            _iconsStates4.StateMachine.SendEvent("gamePass");
        }

        public void IconsStates4_SnapsBoosters()
        {
            _iconsStates4.StateMachine.SendEvent("snapsBoosters");
        }

        public void IconsStates4_ReelTravelersBooster()
        {
            _iconsStates4.StateMachine.SendEvent("reelTravelersBooster");
        }

        public void IconsStates4_LuckyItemBooster()
        {
            _iconsStates4.StateMachine.SendEvent("luckyItemBooster");
        }

        public void IconsStates4_SkinSpin()
        {
            _iconsStates4.StateMachine.SendEvent("skinSpin");
        }

        public void IconsStates4_SkinSpinSkuBox()
        {
            _iconsStates4.StateMachine.SendEvent("skinSpinSkuBox");
        }

        public void IconsStates4_CraftingPointsBooster()
        {
            _iconsStates4.StateMachine.SendEvent("craftingPointsBooster");
        }

        public void IconsStates4_Tokens()
        {
            _iconsStates4.StateMachine.SendEvent("tokens");
        }

        public void IconsStates4_PetBarExtender()
        {
            _iconsStates4.StateMachine.SendEvent("petBarExtender");
        }

        public void IconsStates4_Std()
        {
            _iconsStates4.StateMachine.SendEvent("std");
        }

        public void IconsStates4_WinnerCard()
        {
            _iconsStates4.StateMachine.SendEvent("winnerCard");
        }

        public void IconsStates4_Goldies()
        {
            _iconsStates4.StateMachine.SendEvent("goldies");
        }

        public void IconsStates4_Gems()
        {
            _iconsStates4.StateMachine.SendEvent("gems");
        }

        /// <summary>
        /// The bubble events for slot 4.
        /// </summary>
        public void IconsStates4amountBubbleStates_Hide()
        {
            _iconsStates4amountBubbleStates.StateMachine.SendEvent("hide");
        }

        public void IconsStates4amountBubbleStates_Little()
        {
            _iconsStates4amountBubbleStates.StateMachine.SendEvent("little");
        }

        public void IconsStates4amountBubbleStates_Medium()
        {
            _iconsStates4amountBubbleStates.StateMachine.SendEvent("medium");
        }

        public void IconsStates4amountBubbleStates_Long()
        {
            _iconsStates4amountBubbleStates.StateMachine.SendEvent("long");
        }

        /// <summary>
        /// The icon-kind events for slot 3, which is Icons[2].
        /// </summary>
        public void IconsStates3_StatusPoints()
        {
            _iconsStates3.StateMachine.SendEvent("status_points");
        }

        public void IconsStates3_HyperPower()
        {
            _iconsStates3.StateMachine.SendEvent("hyper_power");
        }

        public void IconsStates3_Chest()
        {
            _iconsStates3.StateMachine.SendEvent("chest");
        }

        public void IconsStates3_Mgap()
        {
            _iconsStates3.StateMachine.SendEvent("mgap");
        }

        public void IconsStates3_Ticket()
        {
            _iconsStates3.StateMachine.SendEvent("ticket");
        }

        public void IconsStates3_BoostMode()
        {
            _iconsStates3.StateMachine.SendEvent("boost_mode");
        }

        public void IconsStates3_TimeUnits()
        {
            _iconsStates3.StateMachine.SendEvent("time_units");
        }

        public void IconsStates3_TimeUnits2()
        {
            _iconsStates3.StateMachine.SendEvent("time_units_2");
        }

        public void IconsStates3_ExtraPicks()
        {
            _iconsStates3.StateMachine.SendEvent("extra_picks");
        }

        public void IconsStates3_SkipMissionCard()
        {
            _iconsStates3.StateMachine.SendEvent("skip_mission_card");
        }

        public void IconsStates3_ExtraKey()
        {
            _iconsStates3.StateMachine.SendEvent("extra_key");
        }

        public void IconsStates3_Box()
        {
            _iconsStates3.StateMachine.SendEvent("box");
        }

        public void IconsStates3_Bar()
        {
            _iconsStates3.StateMachine.SendEvent("bar");
        }

        public void IconsStates3_TreatPoints()
        {
            _iconsStates3.StateMachine.SendEvent("treatPoints");
        }

        public void IconsStates3_NewExtraPicks()
        {
            _iconsStates3.StateMachine.SendEvent("newExtraPicks");
        }

        public void IconsStates3_PetProgressBoost()
        {
            _iconsStates3.StateMachine.SendEvent("petProgressBoost");
        }

        public void IconsStates3_ExtraWheel()
        {
            _iconsStates3.StateMachine.SendEvent("extraWheel");
        }

        public void IconsStates3_ExtraBombs()
        {
            _iconsStates3.StateMachine.SendEvent("extraBombs");
        }

        public void IconsStates3_MegaBombs()
        {
            _iconsStates3.StateMachine.SendEvent("megaBombs");
        }

        public void IconsStates3_MachineFeatures()
        {
            _iconsStates3.StateMachine.SendEvent("machineFeatures");
        }

        public void IconsStates3_PromotionWheel()
        {
            _iconsStates3.StateMachine.SendEvent("promotionWheel");
        }

        public void IconsStates3_CraftingJokerBox()
        {
            _iconsStates3.StateMachine.SendEvent("CraftingJokerBox");
        }

        public void IconsStates3_ExpressSuperBonus()
        {
            _iconsStates3.StateMachine.SendEvent("ExpressSuperBonus");
        }

        public void IconsStates3_ExternalBonusGame()
        {
            _iconsStates3.StateMachine.SendEvent("ExternalBonusGame");
        }

        public void IconsStates3_DigitDash()
        {
            _iconsStates3.StateMachine.SendEvent("digitDash");
        }

        public void IconsStates3_PetAccessory()
        {
            _iconsStates3.StateMachine.SendEvent("petAccessory");
        }

        public void IconsStates3_WashMe()
        {
            _iconsStates3.StateMachine.SendEvent("washMe");
        }

        public void IconsStates3_ScapeBox()
        {
            _iconsStates3.StateMachine.SendEvent("scapeBox");
        }

        public void IconsStates3_GoldenWheelBonus()
        {
            _iconsStates3.StateMachine.SendEvent("goldenWheelBonus");
        }

        public void IconsStates3_GamePass()
        {
            _iconsStates3.StateMachine.SendEvent("gamePass");
        }

        public void IconsStates3_SnapsBoosters()
        {
            _iconsStates3.StateMachine.SendEvent("snapsBoosters");
        }

        public void IconsStates3_ReelTravelersBooster()
        {
            _iconsStates3.StateMachine.SendEvent("reelTravelersBooster");
        }

        public void IconsStates3_LuckyItemBooster()
        {
            _iconsStates3.StateMachine.SendEvent("luckyItemBooster");
        }

        public void IconsStates3_SkinSpin()
        {
            _iconsStates3.StateMachine.SendEvent("skinSpin");
        }

        public void IconsStates3_SkinSpinSkuBox()
        {
            _iconsStates3.StateMachine.SendEvent("skinSpinSkuBox");
        }

        public void IconsStates3_CraftingPointsBooster()
        {
            _iconsStates3.StateMachine.SendEvent("craftingPointsBooster");
        }

        public void IconsStates3_Tokens()
        {
            _iconsStates3.StateMachine.SendEvent("tokens");
        }

        public void IconsStates3_PetBarExtender()
        {
            _iconsStates3.StateMachine.SendEvent("petBarExtender");
        }

        public void IconsStates3_Std()
        {
            _iconsStates3.StateMachine.SendEvent("std");
        }

        public void IconsStates3_WinnerCard()
        {
            _iconsStates3.StateMachine.SendEvent("winnerCard");
        }

        public void IconsStates3_Goldies()
        {
            _iconsStates3.StateMachine.SendEvent("goldies");
        }

        public void IconsStates3_Gems()
        {
            _iconsStates3.StateMachine.SendEvent("gems");
        }

        /// <summary>
        /// The bubble events for slot 3.
        /// </summary>
        public void IconsStates3amountBubbleStates_Hide()
        {
            _iconsStates3amountBubbleStates.StateMachine.SendEvent("hide");
        }

        public void IconsStates3amountBubbleStates_Little()
        {
            _iconsStates3amountBubbleStates.StateMachine.SendEvent("little");
        }

        public void IconsStates3amountBubbleStates_Medium()
        {
            _iconsStates3amountBubbleStates.StateMachine.SendEvent("medium");
        }

        public void IconsStates3amountBubbleStates_Long()
        {
            _iconsStates3amountBubbleStates.StateMachine.SendEvent("long");
        }

        /// <summary>
        /// The icon-kind events for slot 2, which is Icons[1].
        /// </summary>
        public void IconsStates2_StatusPoints()
        {
            _iconsStates2.StateMachine.SendEvent("status_points");
        }

        public void IconsStates2_HyperPower()
        {
            _iconsStates2.StateMachine.SendEvent("hyper_power");
        }

        public void IconsStates2_Chest()
        {
            _iconsStates2.StateMachine.SendEvent("chest");
        }

        public void IconsStates2_Mgap()
        {
            _iconsStates2.StateMachine.SendEvent("mgap");
        }

        public void IconsStates2_Ticket()
        {
            _iconsStates2.StateMachine.SendEvent("ticket");
        }

        public void IconsStates2_BoostMode()
        {
            _iconsStates2.StateMachine.SendEvent("boost_mode");
        }

        public void IconsStates2_TimeUnits()
        {
            _iconsStates2.StateMachine.SendEvent("time_units");
        }

        public void IconsStates2_TimeUnits2()
        {
            _iconsStates2.StateMachine.SendEvent("time_units_2");
        }

        public void IconsStates2_ExtraPicks()
        {
            _iconsStates2.StateMachine.SendEvent("extra_picks");
        }

        public void IconsStates2_SkipMissionCard()
        {
            _iconsStates2.StateMachine.SendEvent("skip_mission_card");
        }

        public void IconsStates2_ExtraKey()
        {
            _iconsStates2.StateMachine.SendEvent("extra_key");
        }

        public void IconsStates2_Box()
        {
            _iconsStates2.StateMachine.SendEvent("box");
        }

        public void IconsStates2_Bar()
        {
            _iconsStates2.StateMachine.SendEvent("bar");
        }

        public void IconsStates2_TreatPoints()
        {
            _iconsStates2.StateMachine.SendEvent("treatPoints");
        }

        public void IconsStates2_NewExtraPicks()
        {
            _iconsStates2.StateMachine.SendEvent("newExtraPicks");
        }

        public void IconsStates2_PetProgressBoost()
        {
            _iconsStates2.StateMachine.SendEvent("petProgressBoost");
        }

        public void IconsStates2_ExtraWheel()
        {
            _iconsStates2.StateMachine.SendEvent("extraWheel");
        }

        public void IconsStates2_ExtraBombs()
        {
            _iconsStates2.StateMachine.SendEvent("extraBombs");
        }

        public void IconsStates2_MegaBombs()
        {
            _iconsStates2.StateMachine.SendEvent("megaBombs");
        }

        public void IconsStates2_MachineFeatures()
        {
            _iconsStates2.StateMachine.SendEvent("machineFeatures");
        }

        public void IconsStates2_PromotionWheel()
        {
            _iconsStates2.StateMachine.SendEvent("promotionWheel");
        }

        public void IconsStates2_CraftingJokerBox()
        {
            _iconsStates2.StateMachine.SendEvent("CraftingJokerBox");
        }

        public void IconsStates2_ExpressSuperBonus()
        {
            _iconsStates2.StateMachine.SendEvent("ExpressSuperBonus");
        }

        public void IconsStates2_ExternalBonusGame()
        {
            _iconsStates2.StateMachine.SendEvent("ExternalBonusGame");
        }

        public void IconsStates2_DigitDash()
        {
            _iconsStates2.StateMachine.SendEvent("digitDash");
        }

        public void IconsStates2_PetAccessory()
        {
            _iconsStates2.StateMachine.SendEvent("petAccessory");
        }

        public void IconsStates2_WashMe()
        {
            _iconsStates2.StateMachine.SendEvent("washMe");
        }

        public void IconsStates2_ScapeBox()
        {
            _iconsStates2.StateMachine.SendEvent("scapeBox");
        }

        public void IconsStates2_GoldenWheelBonus()
        {
            _iconsStates2.StateMachine.SendEvent("goldenWheelBonus");
        }

        public void IconsStates2_GamePass()
        {
            _iconsStates2.StateMachine.SendEvent("gamePass");
        }

        public void IconsStates2_SnapsBoosters()
        {
            _iconsStates2.StateMachine.SendEvent("snapsBoosters");
        }

        public void IconsStates2_ReelTravelersBooster()
        {
            _iconsStates2.StateMachine.SendEvent("reelTravelersBooster");
        }

        public void IconsStates2_LuckyItemBooster()
        {
            _iconsStates2.StateMachine.SendEvent("luckyItemBooster");
        }

        public void IconsStates2_SkinSpin()
        {
            _iconsStates2.StateMachine.SendEvent("skinSpin");
        }

        public void IconsStates2_SkinSpinSkuBox()
        {
            _iconsStates2.StateMachine.SendEvent("skinSpinSkuBox");
        }

        public void IconsStates2_CraftingPointsBooster()
        {
            _iconsStates2.StateMachine.SendEvent("craftingPointsBooster");
        }

        public void IconsStates2_Tokens()
        {
            _iconsStates2.StateMachine.SendEvent("tokens");
        }

        public void IconsStates2_PetBarExtender()
        {
            _iconsStates2.StateMachine.SendEvent("petBarExtender");
        }

        public void IconsStates2_Std()
        {
            _iconsStates2.StateMachine.SendEvent("std");
        }

        public void IconsStates2_WinnerCard()
        {
            _iconsStates2.StateMachine.SendEvent("winnerCard");
        }

        public void IconsStates2_Goldies()
        {
            _iconsStates2.StateMachine.SendEvent("goldies");
        }

        public void IconsStates2_Gems()
        {
            _iconsStates2.StateMachine.SendEvent("gems");
        }

        /// <summary>
        /// The bubble events for slot 2.
        /// </summary>
        public void IconsStates2amountBubbleStates_Hide()
        {
            _iconsStates2amountBubbleStates.StateMachine.SendEvent("hide");
        }

        public void IconsStates2amountBubbleStates_Little()
        {
            _iconsStates2amountBubbleStates.StateMachine.SendEvent("little");
        }

        public void IconsStates2amountBubbleStates_Medium()
        {
            _iconsStates2amountBubbleStates.StateMachine.SendEvent("medium");
        }

        public void IconsStates2amountBubbleStates_Long()
        {
            _iconsStates2amountBubbleStates.StateMachine.SendEvent("long");
        }

        /// <summary>
        /// The icon-kind events for slot 1, which is Icons[0]. This slot is filled whenever
        /// RenderBenefits shows at least one benefit.
        /// </summary>
        public void IconsStates1_StatusPoints()
        {
            _iconsStates1.StateMachine.SendEvent("status_points");
        }

        public void IconsStates1_HyperPower()
        {
            _iconsStates1.StateMachine.SendEvent("hyper_power");
        }

        public void IconsStates1_Chest()
        {
            _iconsStates1.StateMachine.SendEvent("chest");
        }

        public void IconsStates1_Mgap()
        {
            _iconsStates1.StateMachine.SendEvent("mgap");
        }

        public void IconsStates1_Ticket()
        {
            _iconsStates1.StateMachine.SendEvent("ticket");
        }

        public void IconsStates1_BoostMode()
        {
            _iconsStates1.StateMachine.SendEvent("boost_mode");
        }

        public void IconsStates1_TimeUnits()
        {
            _iconsStates1.StateMachine.SendEvent("time_units");
        }

        public void IconsStates1_TimeUnits2()
        {
            _iconsStates1.StateMachine.SendEvent("time_units_2");
        }

        public void IconsStates1_ExtraPicks()
        {
            _iconsStates1.StateMachine.SendEvent("extra_picks");
        }

        public void IconsStates1_SkipMissionCard()
        {
            _iconsStates1.StateMachine.SendEvent("skip_mission_card");
        }

        public void IconsStates1_ExtraKey()
        {
            _iconsStates1.StateMachine.SendEvent("extra_key");
        }

        public void IconsStates1_Box()
        {
            _iconsStates1.StateMachine.SendEvent("box");
        }

        public void IconsStates1_Bar()
        {
            _iconsStates1.StateMachine.SendEvent("bar");
        }

        public void IconsStates1_TreatPoints()
        {
            _iconsStates1.StateMachine.SendEvent("treatPoints");
        }

        public void IconsStates1_NewExtraPicks()
        {
            _iconsStates1.StateMachine.SendEvent("newExtraPicks");
        }

        public void IconsStates1_PetProgressBoost()
        {
            _iconsStates1.StateMachine.SendEvent("petProgressBoost");
        }

        public void IconsStates1_ExtraWheel()
        {
            _iconsStates1.StateMachine.SendEvent("extraWheel");
        }

        public void IconsStates1_ExtraBombs()
        {
            _iconsStates1.StateMachine.SendEvent("extraBombs");
        }

        public void IconsStates1_MegaBombs()
        {
            _iconsStates1.StateMachine.SendEvent("megaBombs");
        }

        public void IconsStates1_MachineFeatures()
        {
            _iconsStates1.StateMachine.SendEvent("machineFeatures");
        }

        public void IconsStates1_PromotionWheel()
        {
            _iconsStates1.StateMachine.SendEvent("promotionWheel");
        }

        public void IconsStates1_CraftingJokerBox()
        {
            _iconsStates1.StateMachine.SendEvent("CraftingJokerBox");
        }

        public void IconsStates1_ExpressSuperBonus()
        {
            _iconsStates1.StateMachine.SendEvent("ExpressSuperBonus");
        }

        public void IconsStates1_ExternalBonusGame()
        {
            _iconsStates1.StateMachine.SendEvent("ExternalBonusGame");
        }

        public void IconsStates1_DigitDash()
        {
            _iconsStates1.StateMachine.SendEvent("digitDash");
        }

        public void IconsStates1_PetAccessory()
        {
            _iconsStates1.StateMachine.SendEvent("petAccessory");
        }

        public void IconsStates1_WashMe()
        {
            _iconsStates1.StateMachine.SendEvent("washMe");
        }

        public void IconsStates1_ScapeBox()
        {
            _iconsStates1.StateMachine.SendEvent("scapeBox");
        }

        public void IconsStates1_GoldenWheelBonus()
        {
            _iconsStates1.StateMachine.SendEvent("goldenWheelBonus");
        }

        public void IconsStates1_GamePass()
        {
            _iconsStates1.StateMachine.SendEvent("gamePass");
        }

        public void IconsStates1_SnapsBoosters()
        {
            _iconsStates1.StateMachine.SendEvent("snapsBoosters");
        }

        public void IconsStates1_ReelTravelersBooster()
        {
            _iconsStates1.StateMachine.SendEvent("reelTravelersBooster");
        }

        public void IconsStates1_LuckyItemBooster()
        {
            _iconsStates1.StateMachine.SendEvent("luckyItemBooster");
        }

        public void IconsStates1_SkinSpin()
        {
            _iconsStates1.StateMachine.SendEvent("skinSpin");
        }

        public void IconsStates1_SkinSpinSkuBox()
        {
            _iconsStates1.StateMachine.SendEvent("skinSpinSkuBox");
        }

        public void IconsStates1_CraftingPointsBooster()
        {
            _iconsStates1.StateMachine.SendEvent("craftingPointsBooster");
        }

        public void IconsStates1_Tokens()
        {
            _iconsStates1.StateMachine.SendEvent("tokens");
        }

        public void IconsStates1_PetBarExtender()
        {
            _iconsStates1.StateMachine.SendEvent("petBarExtender");
        }

        public void IconsStates1_Std()
        {
            _iconsStates1.StateMachine.SendEvent("std");
        }

        public void IconsStates1_WinnerCard()
        {
            _iconsStates1.StateMachine.SendEvent("winnerCard");
        }

        public void IconsStates1_Goldies()
        {
            _iconsStates1.StateMachine.SendEvent("goldies");
        }

        public void IconsStates1_Gems()
        {
            _iconsStates1.StateMachine.SendEvent("gems");
        }

        /// <summary>
        /// The bubble events for slot 1, the last slot in this series.
        /// </summary>
        public void IconsStates1amountBubbleStates_Hide()
        {
            _iconsStates1amountBubbleStates.StateMachine.SendEvent("hide");
        }

        public void IconsStates1amountBubbleStates_Little()
        {
            _iconsStates1amountBubbleStates.StateMachine.SendEvent("little");
        }

        public void IconsStates1amountBubbleStates_Medium()
        {
            _iconsStates1amountBubbleStates.StateMachine.SendEvent("medium");
        }

        public void IconsStates1amountBubbleStates_Long()
        {
            _iconsStates1amountBubbleStates.StateMachine.SendEvent("long");
        }

        /// <summary>
        /// The StatesTxt6_ methods set slot 6's text-state node. The events cover plain text, 0 to
        /// 5 stars, bold text, the boost mode picture, the extra pick view and rarity 1 to 5. Each
        /// call changes only this node, not the text content of its children.
        /// </summary>
        public void StatesTxt6_Txt()
        {
            _statesTxt6.StateMachine.SendEvent("txt");
        }

        /// <summary>
        /// Stars start at 0, so a zero-star state exists; rarity below starts at 1, and there is no
        /// 0rarity event.
        /// </summary>
        public void StatesTxt6_0stars()
        {
            _statesTxt6.StateMachine.SendEvent("0stars");
        }

        public void StatesTxt6_1stars()
        {
            _statesTxt6.StateMachine.SendEvent("1stars");
        }

        public void StatesTxt6_2stars()
        {
            _statesTxt6.StateMachine.SendEvent("2stars");
        }

        public void StatesTxt6_3stars()
        {
            _statesTxt6.StateMachine.SendEvent("3stars");
        }

        public void StatesTxt6_4stars()
        {
            _statesTxt6.StateMachine.SendEvent("4stars");
        }

        public void StatesTxt6_5stars()
        {
            _statesTxt6.StateMachine.SendEvent("5stars");
        }

        /// <summary>
        /// txt_bold is the only text event with an underscore. The state machine must have the
        /// event under exactly this spelling.
        /// </summary>
        public void StatesTxt6_TxtBold()
        {
            _statesTxt6.StateMachine.SendEvent("txt_bold");
        }

        public void StatesTxt6_BoostModePic()
        {
            _statesTxt6.StateMachine.SendEvent("boostModePic");
        }

        public void StatesTxt6_ExtraPick()
        {
            _statesTxt6.StateMachine.SendEvent("extraPick");
        }

        public void StatesTxt6_1rarity()
        {
            _statesTxt6.StateMachine.SendEvent("1rarity");
        }

        public void StatesTxt6_2rarity()
        {
            _statesTxt6.StateMachine.SendEvent("2rarity");
        }

        public void StatesTxt6_3rarity()
        {
            _statesTxt6.StateMachine.SendEvent("3rarity");
        }

        public void StatesTxt6_4rarity()
        {
            _statesTxt6.StateMachine.SendEvent("4rarity");
        }

        public void StatesTxt6_5rarity()
        {
            _statesTxt6.StateMachine.SendEvent("5rarity");
        }

        /// <summary>
        /// The same text-state events, sent to slot 5's statesTxt node.
        /// </summary>
        public void StatesTxt5_Txt()
        {
            _statesTxt5.StateMachine.SendEvent("txt");
        }

        public void StatesTxt5_0stars()
        {
            _statesTxt5.StateMachine.SendEvent("0stars");
        }

        public void StatesTxt5_1stars()
        {
            _statesTxt5.StateMachine.SendEvent("1stars");
        }

        public void StatesTxt5_2stars()
        {
            _statesTxt5.StateMachine.SendEvent("2stars");
        }

        public void StatesTxt5_3stars()
        {
            _statesTxt5.StateMachine.SendEvent("3stars");
        }

        public void StatesTxt5_4stars()
        {
            _statesTxt5.StateMachine.SendEvent("4stars");
        }

        public void StatesTxt5_5stars()
        {
            _statesTxt5.StateMachine.SendEvent("5stars");
        }

        public void StatesTxt5_TxtBold()
        {
            _statesTxt5.StateMachine.SendEvent("txt_bold");
        }

        public void StatesTxt5_BoostModePic()
        {
            _statesTxt5.StateMachine.SendEvent("boostModePic");
        }

        public void StatesTxt5_ExtraPick()
        {
            _statesTxt5.StateMachine.SendEvent("extraPick");
        }

        public void StatesTxt5_1rarity()
        {
            _statesTxt5.StateMachine.SendEvent("1rarity");
        }

        public void StatesTxt5_2rarity()
        {
            _statesTxt5.StateMachine.SendEvent("2rarity");
        }

        public void StatesTxt5_3rarity()
        {
            _statesTxt5.StateMachine.SendEvent("3rarity");
        }

        public void StatesTxt5_4rarity()
        {
            _statesTxt5.StateMachine.SendEvent("4rarity");
        }

        public void StatesTxt5_5rarity()
        {
            _statesTxt5.StateMachine.SendEvent("5rarity");
        }

        /// <summary>
        /// The same text-state events for slot 4.
        /// </summary>
        public void StatesTxt4_Txt()
        {
            _statesTxt4.StateMachine.SendEvent("txt");
        }

        public void StatesTxt4_0stars()
        {
            _statesTxt4.StateMachine.SendEvent("0stars");
        }

        public void StatesTxt4_1stars()
        {
            _statesTxt4.StateMachine.SendEvent("1stars");
        }

        public void StatesTxt4_2stars()
        {
            _statesTxt4.StateMachine.SendEvent("2stars");
        }

        public void StatesTxt4_3stars()
        {
            _statesTxt4.StateMachine.SendEvent("3stars");
        }

        public void StatesTxt4_4stars()
        {
            _statesTxt4.StateMachine.SendEvent("4stars");
        }

        public void StatesTxt4_5stars()
        {
            _statesTxt4.StateMachine.SendEvent("5stars");
        }

        public void StatesTxt4_TxtBold()
        {
            _statesTxt4.StateMachine.SendEvent("txt_bold");
        }

        public void StatesTxt4_BoostModePic()
        {
            _statesTxt4.StateMachine.SendEvent("boostModePic");
        }

        public void StatesTxt4_ExtraPick()
        {
            _statesTxt4.StateMachine.SendEvent("extraPick");
        }

        public void StatesTxt4_1rarity()
        {
            _statesTxt4.StateMachine.SendEvent("1rarity");
        }

        public void StatesTxt4_2rarity()
        {
            _statesTxt4.StateMachine.SendEvent("2rarity");
        }

        public void StatesTxt4_3rarity()
        {
            _statesTxt4.StateMachine.SendEvent("3rarity");
        }

        public void StatesTxt4_4rarity()
        {
            _statesTxt4.StateMachine.SendEvent("4rarity");
        }

        public void StatesTxt4_5rarity()
        {
            _statesTxt4.StateMachine.SendEvent("5rarity");
        }

        /// <summary>
        /// The same text-state events for slot 3.
        /// </summary>
        public void StatesTxt3_Txt()
        {
            _statesTxt3.StateMachine.SendEvent("txt");
        }

        public void StatesTxt3_0stars()
        {
            _statesTxt3.StateMachine.SendEvent("0stars");
        }

        public void StatesTxt3_1stars()
        {
            _statesTxt3.StateMachine.SendEvent("1stars");
        }

        public void StatesTxt3_2stars()
        {
            _statesTxt3.StateMachine.SendEvent("2stars");
        }

        public void StatesTxt3_3stars()
        {
            _statesTxt3.StateMachine.SendEvent("3stars");
        }

        public void StatesTxt3_4stars()
        {
            _statesTxt3.StateMachine.SendEvent("4stars");
        }

        public void StatesTxt3_5stars()
        {
            _statesTxt3.StateMachine.SendEvent("5stars");
        }

        public void StatesTxt3_TxtBold()
        {
            _statesTxt3.StateMachine.SendEvent("txt_bold");
        }

        public void StatesTxt3_BoostModePic()
        {
            _statesTxt3.StateMachine.SendEvent("boostModePic");
        }

        public void StatesTxt3_ExtraPick()
        {
            _statesTxt3.StateMachine.SendEvent("extraPick");
        }

        public void StatesTxt3_1rarity()
        {
            _statesTxt3.StateMachine.SendEvent("1rarity");
        }

        public void StatesTxt3_2rarity()
        {
            _statesTxt3.StateMachine.SendEvent("2rarity");
        }

        public void StatesTxt3_3rarity()
        {
            _statesTxt3.StateMachine.SendEvent("3rarity");
        }

        public void StatesTxt3_4rarity()
        {
            _statesTxt3.StateMachine.SendEvent("4rarity");
        }

        public void StatesTxt3_5rarity()
        {
            _statesTxt3.StateMachine.SendEvent("5rarity");
        }

        /// <summary>
        /// The same text-state events for slot 2.
        /// </summary>
        public void StatesTxt2_Txt()
        {
            _statesTxt2.StateMachine.SendEvent("txt");
        }

        public void StatesTxt2_0stars()
        {
            _statesTxt2.StateMachine.SendEvent("0stars");
        }

        public void StatesTxt2_1stars()
        {
            _statesTxt2.StateMachine.SendEvent("1stars");
        }

        public void StatesTxt2_2stars()
        {
            _statesTxt2.StateMachine.SendEvent("2stars");
        }

        public void StatesTxt2_3stars()
        {
            _statesTxt2.StateMachine.SendEvent("3stars");
        }

        public void StatesTxt2_4stars()
        {
            _statesTxt2.StateMachine.SendEvent("4stars");
        }

        public void StatesTxt2_5stars()
        {
            _statesTxt2.StateMachine.SendEvent("5stars");
        }

        public void StatesTxt2_TxtBold()
        {
            _statesTxt2.StateMachine.SendEvent("txt_bold");
        }

        public void StatesTxt2_BoostModePic()
        {
            _statesTxt2.StateMachine.SendEvent("boostModePic");
        }

        public void StatesTxt2_ExtraPick()
        {
            _statesTxt2.StateMachine.SendEvent("extraPick");
        }

        public void StatesTxt2_1rarity()
        {
            _statesTxt2.StateMachine.SendEvent("1rarity");
        }

        public void StatesTxt2_2rarity()
        {
            _statesTxt2.StateMachine.SendEvent("2rarity");
        }

        public void StatesTxt2_3rarity()
        {
            _statesTxt2.StateMachine.SendEvent("3rarity");
        }

        public void StatesTxt2_4rarity()
        {
            _statesTxt2.StateMachine.SendEvent("4rarity");
        }

        public void StatesTxt2_5rarity()
        {
            _statesTxt2.StateMachine.SendEvent("5rarity");
        }

        /// <summary>
        /// The same text-state events for slot 1, the node paired with Icons[0].
        /// </summary>
        public void StatesTxt1_Txt()
        {
            _statesTxt1.StateMachine.SendEvent("txt");
        }

        public void StatesTxt1_0stars()
        {
            _statesTxt1.StateMachine.SendEvent("0stars");
        }

        public void StatesTxt1_1stars()
        {
            _statesTxt1.StateMachine.SendEvent("1stars");
        }

        public void StatesTxt1_2stars()
        {
            _statesTxt1.StateMachine.SendEvent("2stars");
        }

        public void StatesTxt1_3stars()
        {
            _statesTxt1.StateMachine.SendEvent("3stars");
        }

        public void StatesTxt1_4stars()
        {
            _statesTxt1.StateMachine.SendEvent("4stars");
        }

        public void StatesTxt1_5stars()
        {
            _statesTxt1.StateMachine.SendEvent("5stars");
        }

        public void StatesTxt1_TxtBold()
        {
            _statesTxt1.StateMachine.SendEvent("txt_bold");
        }

        public void StatesTxt1_BoostModePic()
        {
            _statesTxt1.StateMachine.SendEvent("boostModePic");
        }

        public void StatesTxt1_ExtraPick()
        {
            _statesTxt1.StateMachine.SendEvent("extraPick");
        }

        public void StatesTxt1_1rarity()
        {
            _statesTxt1.StateMachine.SendEvent("1rarity");
        }

        public void StatesTxt1_2rarity()
        {
            _statesTxt1.StateMachine.SendEvent("2rarity");
        }

        public void StatesTxt1_3rarity()
        {
            _statesTxt1.StateMachine.SendEvent("3rarity");
        }

        public void StatesTxt1_4rarity()
        {
            _statesTxt1.StateMachine.SendEvent("4rarity");
        }

        public void StatesTxt1_5rarity()
        {
            _statesTxt1.StateMachine.SendEvent("5rarity");
        }

        /// <summary>
        /// Sends show to the title. RenderBenefits never calls this, so a caller has to call it to
        /// bring back a title hidden by an earlier render with withTitle set to false.
        /// </summary>
        public void PurchaseBenefits_Show()
        {
            _purchaseBenefits.StateMachine.SendEvent("show");
        }

        /// <summary>
        /// Called by RenderBenefits when withTitle is false. It sends the same hide string that the
        /// bubble nodes use, but to the title node.
        /// </summary>
        public void PurchaseBenefits_Hide()
        {
            _purchaseBenefits.StateMachine.SendEvent("hide");
        }

        /// <summary>
        /// Sends up to the button's own state machine. Clicks do not pass through here; they reach
        /// TooltipClicked through Clicked.
        /// </summary>
        public void Benefitsbutton_Up()
        {
            _benefitsbutton.StateMachine.SendEvent("up");
        }

        /// <summary>
        /// Finds every node field by id. Order matters: the container comes first because all other
        /// searches start inside it. Each slot and text node is found before the children searched
        /// inside it, and the notification and bubble nodes are found before their own text nodes.
        /// The base call comes last, after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            // _sceneObject is the only search root outside this class's fields; everything else is
            // found inside benefitsIconsContainer.
            _benefitsIconsContainer = _sceneObject.FindById<ControlNode>("benefitsIconsContainer");
            // Slot ids begin with a capital I (IconsStates6), while text-state ids begin lowercase
            // (statesTxt6). FindById is given these exact spellings.
            _iconsStates6 = _benefitsIconsContainer.FindById<ControlNode>("IconsStates6");
            _iconsStates5 = _benefitsIconsContainer.FindById<ControlNode>("IconsStates5");
            _iconsStates4 = _benefitsIconsContainer.FindById<ControlNode>("IconsStates4");
            _iconsStates3 = _benefitsIconsContainer.FindById<ControlNode>("IconsStates3");
            _iconsStates2 = _benefitsIconsContainer.FindById<ControlNode>("IconsStates2");
            _iconsStates1 = _benefitsIconsContainer.FindById<ControlNode>("IconsStates1");
            _statesTxt6 = _benefitsIconsContainer.FindById<ControlNode>("statesTxt6");
            _statesTxt5 = _benefitsIconsContainer.FindById<ControlNode>("statesTxt5");
            _statesTxt4 = _benefitsIconsContainer.FindById<ControlNode>("statesTxt4");
            _statesTxt3 = _benefitsIconsContainer.FindById<ControlNode>("statesTxt3");
            _statesTxt2 = _benefitsIconsContainer.FindById<ControlNode>("statesTxt2");
            _statesTxt1 = _benefitsIconsContainer.FindById<ControlNode>("statesTxt1");
            // The title and the button are found inside the container, not at the scene root.
            _purchaseBenefits = _benefitsIconsContainer.FindById<ControlNode>("purchaseBenefits");
            _benefitsbutton = _benefitsIconsContainer.FindById<ButtonNode>("benefitsbutton");
            // Each slot reuses the same child ids, so each search starts at its own slot node to
            // get that slot's child rather than another slot's.
            _iconsStates6iconHolder = _iconsStates6.FindById<ContainerNode>("iconHolder");
            _iconsStates5iconHolder = _iconsStates5.FindById<ContainerNode>("iconHolder");
            _iconsStates4iconHolder = _iconsStates4.FindById<ContainerNode>("iconHolder");
            _iconsStates3iconHolder = _iconsStates3.FindById<ContainerNode>("iconHolder");
            _iconsStates2iconHolder = _iconsStates2.FindById<ContainerNode>("iconHolder");
            _iconsStates1iconHolder = _iconsStates1.FindById<ContainerNode>("iconHolder");
            _iconsStates6pegasusIconTooltip = _iconsStates6.FindById<ContainerNode>("pegasusIconTooltip");
            _iconsStates5pegasusIconTooltip = _iconsStates5.FindById<ContainerNode>("pegasusIconTooltip");
            _iconsStates4pegasusIconTooltip = _iconsStates4.FindById<ContainerNode>("pegasusIconTooltip");
            _iconsStates3pegasusIconTooltip = _iconsStates3.FindById<ContainerNode>("pegasusIconTooltip");
            _iconsStates2pegasusIconTooltip = _iconsStates2.FindById<ContainerNode>("pegasusIconTooltip");
            _iconsStates1pegasusIconTooltip = _iconsStates1.FindById<ContainerNode>("pegasusIconTooltip");
            _iconsStates6notification = _iconsStates6.FindById<ContainerNode>("notification");
            _iconsStates5notification = _iconsStates5.FindById<ContainerNode>("notification");
            _iconsStates4notification = _iconsStates4.FindById<ContainerNode>("notification");
            _iconsStates3notification = _iconsStates3.FindById<ContainerNode>("notification");
            _iconsStates2notification = _iconsStates2.FindById<ContainerNode>("notification");
            _iconsStates1notification = _iconsStates1.FindById<ContainerNode>("notification");
            _iconsStates6boxIconTooltip = _iconsStates6.FindById<ContainerNode>("boxIconTooltip");
            _iconsStates5boxIconTooltip = _iconsStates5.FindById<ContainerNode>("boxIconTooltip");
            _iconsStates4boxIconTooltip = _iconsStates4.FindById<ContainerNode>("boxIconTooltip");
            _iconsStates3boxIconTooltip = _iconsStates3.FindById<ContainerNode>("boxIconTooltip");
            _iconsStates2boxIconTooltip = _iconsStates2.FindById<ContainerNode>("boxIconTooltip");
            _iconsStates1boxIconTooltip = _iconsStates1.FindById<ContainerNode>("boxIconTooltip");
            _iconsStates6amountBubbleStates = _iconsStates6.FindById<ControlNode>("amountBubbleStates");
            _iconsStates5amountBubbleStates = _iconsStates5.FindById<ControlNode>("amountBubbleStates");
            _iconsStates4amountBubbleStates = _iconsStates4.FindById<ControlNode>("amountBubbleStates");
            _iconsStates3amountBubbleStates = _iconsStates3.FindById<ControlNode>("amountBubbleStates");
            _iconsStates2amountBubbleStates = _iconsStates2.FindById<ControlNode>("amountBubbleStates");
            _iconsStates1amountBubbleStates = _iconsStates1.FindById<ControlNode>("amountBubbleStates");
            // Text children are searched under the statesTxt nodes, not under the slot nodes.
            _statesTxt6txt = _statesTxt6.FindById<BitmapTextNode>("txt");
            _statesTxt5txt = _statesTxt5.FindById<BitmapTextNode>("txt");
            _statesTxt4txt = _statesTxt4.FindById<BitmapTextNode>("txt");
            _statesTxt3txt = _statesTxt3.FindById<BitmapTextNode>("txt");
            _statesTxt2txt = _statesTxt2.FindById<BitmapTextNode>("txt");
            _statesTxt1txt = _statesTxt1.FindById<BitmapTextNode>("txt");
            _statesTxt6ticketTxt = _statesTxt6.FindById<BitmapTextNode>("ticketTxt");
            _statesTxt5ticketTxt = _statesTxt5.FindById<BitmapTextNode>("ticketTxt");
            _statesTxt4ticketTxt = _statesTxt4.FindById<BitmapTextNode>("ticketTxt");
            _statesTxt3ticketTxt = _statesTxt3.FindById<BitmapTextNode>("ticketTxt");
            _statesTxt2ticketTxt = _statesTxt2.FindById<BitmapTextNode>("ticketTxt");
            _statesTxt1ticketTxt = _statesTxt1.FindById<BitmapTextNode>("ticketTxt");
            _statesTxt6extraPickTxt = _statesTxt6.FindById<BitmapTextNode>("extraPickTxt");
            _statesTxt5extraPickTxt = _statesTxt5.FindById<BitmapTextNode>("extraPickTxt");
            _statesTxt4extraPickTxt = _statesTxt4.FindById<BitmapTextNode>("extraPickTxt");
            _statesTxt3extraPickTxt = _statesTxt3.FindById<BitmapTextNode>("extraPickTxt");
            _statesTxt2extraPickTxt = _statesTxt2.FindById<BitmapTextNode>("extraPickTxt");
            _statesTxt1extraPickTxt = _statesTxt1.FindById<BitmapTextNode>("extraPickTxt");
            // Searched inside the notification container found above, one level deeper than the
            // other slot children. This is why the notification lookups come first.
            _iconsStates6notificationticketsAmountTxt = _iconsStates6notification.FindById<LayeredBitmap2TextNode>("ticketsAmountTxt");
            _iconsStates5notificationticketsAmountTxt = _iconsStates5notification.FindById<LayeredBitmap2TextNode>("ticketsAmountTxt");
            _iconsStates4notificationticketsAmountTxt = _iconsStates4notification.FindById<LayeredBitmap2TextNode>("ticketsAmountTxt");
            _iconsStates3notificationticketsAmountTxt = _iconsStates3notification.FindById<LayeredBitmap2TextNode>("ticketsAmountTxt");
            _iconsStates2notificationticketsAmountTxt = _iconsStates2notification.FindById<LayeredBitmap2TextNode>("ticketsAmountTxt");
            _iconsStates1notificationticketsAmountTxt = _iconsStates1notification.FindById<LayeredBitmap2TextNode>("ticketsAmountTxt");
            // Searched inside each slot's amountBubbleStates node, which must already be assigned.
            _iconsStates6amountBubbleStatesamountBubble = _iconsStates6amountBubbleStates.FindById<BitmapTextNode>("amountBubble");
            _iconsStates5amountBubbleStatesamountBubble = _iconsStates5amountBubbleStates.FindById<BitmapTextNode>("amountBubble");
            _iconsStates4amountBubbleStatesamountBubble = _iconsStates4amountBubbleStates.FindById<BitmapTextNode>("amountBubble");
            _iconsStates3amountBubbleStatesamountBubble = _iconsStates3amountBubbleStates.FindById<BitmapTextNode>("amountBubble");
            _iconsStates2amountBubbleStatesamountBubble = _iconsStates2amountBubbleStates.FindById<BitmapTextNode>("amountBubble");
            _iconsStates1amountBubbleStatesamountBubble = _iconsStates1amountBubbleStates.FindById<BitmapTextNode>("amountBubble");
            // Runs after all fields are assigned, so anything the base class does at this point
            // can already see them.
            base.InitializeComponents();
        }

        /// <summary>
        /// Names every event string used by the methods above, grouped as container layout, icon
        /// kind, bubble size, text state, then title and button. The methods pass string literals
        /// instead of these constants, so changing an event name in the scene means changing both
        /// the constant and the matching methods.
        /// </summary>
        public static class States
        {
            /// <summary>
            /// The container layout events. The N prefix makes names that start with a digit valid
            /// C# identifiers.
            /// </summary>
            public const string HideIcons = "hideIcons";
            public const string N6Icons = "6Icons";
            public const string N5Icons = "5Icons";
            public const string N4Icons = "4Icons";
            public const string N3Icons = "3Icons";
            public const string N2Icons = "2Icons";
            public const string N1Icons = "1Icons";
            /// <summary>
            /// The icon-kind events, shared by all six slot nodes.
            /// </summary>
            public const string StatusPoints = "status_points";
            public const string HyperPower = "hyper_power";
            public const string Chest = "chest";
            public const string Mgap = "mgap";
            public const string Ticket = "ticket";
            public const string BoostMode = "boost_mode";
            public const string TimeUnits = "time_units";
            public const string TimeUnits2 = "time_units_2";
            public const string ExtraPicks = "extra_picks";
            public const string SkipMissionCard = "skip_mission_card";
            public const string ExtraKey = "extra_key";
            public const string Box = "box";
            public const string Bar = "bar";
            public const string TreatPoints = "treatPoints";
            public const string NewExtraPicks = "newExtraPicks";
            public const string PetProgressBoost = "petProgressBoost";
            public const string ExtraWheel = "extraWheel";
            public const string ExtraBombs = "extraBombs";
            public const string MegaBombs = "megaBombs";
            public const string MachineFeatures = "machineFeatures";
            public const string PromotionWheel = "promotionWheel";
            /// <summary>
            /// Keeps its leading capital, matching the string sent by the CraftingJokerBox methods.
            /// </summary>
            public const string CraftingJokerBox = "CraftingJokerBox";
            public const string ExpressSuperBonus = "ExpressSuperBonus";
            public const string ExternalBonusGame = "ExternalBonusGame";
            public const string DigitDash = "digitDash";
            public const string PetAccessory = "petAccessory";
            public const string WashMe = "washMe";
            public const string ScapeBox = "scapeBox";
            public const string GoldenWheelBonus = "goldenWheelBonus";
            public const string GamePass = "gamePass";
            public const string SnapsBoosters = "snapsBoosters";
            public const string ReelTravelersBooster = "reelTravelersBooster";
            public const string LuckyItemBooster = "luckyItemBooster";
            public const string SkinSpin = "skinSpin";
            public const string SkinSpinSkuBox = "skinSpinSkuBox";
            public const string CraftingPointsBooster = "craftingPointsBooster";
            public const string Tokens = "tokens";
            public const string PetBarExtender = "petBarExtender";
            public const string Std = "std";
            public const string WinnerCard = "winnerCard";
            public const string Goldies = "goldies";
            public const string Gems = "gems";
            /// <summary>
            /// Hide is used by both the bubble nodes and the title node, which both send hide.
            /// Little, Medium and Long are the remaining bubble sizes.
            /// </summary>
            public const string Hide = "hide";
            public const string Little = "little";
            public const string Medium = "medium";
            public const string Long = "long";
            /// <summary>
            /// The text-state events for the statesTxt nodes.
            /// </summary>
            public const string Txt = "txt";
            public const string N0stars = "0stars";
            public const string N1stars = "1stars";
            public const string N2stars = "2stars";
            public const string N3stars = "3stars";
            public const string N4stars = "4stars";
            public const string N5stars = "5stars";
            public const string TxtBold = "txt_bold";
            public const string BoostModePic = "boostModePic";
            public const string ExtraPick = "extraPick";
            /// <summary>
            /// Rarity runs from 1 to 5 with no zero entry, unlike the star constants above, which
            /// start at 0.
            /// </summary>
            public const string N1rarity = "1rarity";
            public const string N2rarity = "2rarity";
            public const string N3rarity = "3rarity";
            public const string N4rarity = "4rarity";
            public const string N5rarity = "5rarity";
            /// <summary>
            /// The title's show event; the title's hide event reuses Hide.
            /// </summary>
            public const string Show = "show";
            /// <summary>
            /// The event sent by Benefitsbutton_Up.
            /// </summary>
            public const string Up = "up";
        }
    }
}
