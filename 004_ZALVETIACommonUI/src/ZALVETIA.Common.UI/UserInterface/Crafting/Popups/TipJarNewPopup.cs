/*
 * Drives a tip jar popup built from nested state-machine nodes, and each wrapper method sends one
 * named event to one node. InitializeComponents resolves the nodes from the scene. OnInitialize
 * then wires the claim button to close the popup and builds the ordered list that SetJarState uses
 * to pick a jar fill level by index. NewProgress and TotalCoins expose two text nodes so callers
 * can set the amounts shown. The wrappers send the same strings that the States constants hold, so
 * renaming a state in the scene means changing both.
 */
using System;
using System.Collections.Generic;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Crafting.Popups
{
    [SceneResource("Crafting/TipJarPopup/newTipJarPopup.object")]
    public class TipJarNewPopup : PopupV3Layout<Unit>
    {
        /// <summary>
        /// Names of the states the scene nodes accept. The wrapper methods below send equal string
        /// literals rather than reading these constants.
        /// </summary>
        public static class States
        {
            public const string Empty = "empty";
            public const string New = "new";
            public const string Intro = "intro";
            public const string Outro = "outro";
            public const string Static = "static";
            public const string Up = "up";
            public const string Get = "get";
            public const string Claim = "claim";
            public const string FullJar = "fullJar";
            public const string EmptyJar = "emptyJar";
            public const string N0percent = "0percent";
            public const string N20percent = "20percent";
            public const string N40percent = "40percent";
            public const string N60percent = "60percent";
            public const string N80percent = "80percent";
            public const string N100percent = "100percent";
            public const string Off = "off";
            public const string On = "on";
            public const string Old = "old";
            public const string OldToZero = "oldToZero";

        }

        /// <summary>
        /// Highest valid index into _jarFillStates, which holds six entries with indices 0 through
        /// 5.
        /// </summary>
        private const int MaxJarFillStates = 5;
        /// <summary>
        /// Ordered fill-level actions. Index 0 sends "0percent", and each next index is one 20
        /// percent step up. Index 5 sends "fullJar" rather than "100percent". The list stays unset
        /// until OnInitialize runs.
        /// </summary>
        private List<Action> _jarFillStates;

        protected ControlNode _popupStates;
        protected ControlNode _overlayerBgStates;
        protected ControlNode _btnStates;
        protected ControlNode _jarStates;
        protected ControlNode _refillJarStates;
        protected ControlNode _fullJarRewardStates;
        protected ButtonNode _claimBtn;
        protected ControlNode _newLabelStates;
        protected ControlNode _jarLabelStates;
        protected BitmapTextNode _fullRewardTxt;
        protected ControlNode _tipJarBtnStates;
        protected BitmapTextNode _oldTipsAmountTxt;
        protected BitmapTextNode _newTipsAmountTxt;


        /// <summary>
        /// Exposes the new tips amount text under jarLabelStates so callers can write the value
        /// into it.
        /// </summary>
        public BitmapTextNode NewProgress { get { return _newTipsAmountTxt; } }
        public BitmapTextNode TotalCoins { get { return _fullRewardTxt; } }

        public TipJarNewPopup(ContainerNode rootNode) : base(rootNode)
        {
        }
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The claim button closes the popup with Unit.Nothing as its result. This dereferences
            // _claimBtn, so InitializeComponents must already have assigned it.
            _claimBtn.Clicked += () => Close(Unit.Nothing);

            // The order of this list maps indices to fill levels, and its length has to stay one
            // more than MaxJarFillStates.
            _jarFillStates = new List<Action>
            {
                JarStates_0percent,
                JarStates_20percent,
                JarStates_40percent,
                JarStates_60percent,
                JarStates_80percent,
                JarStates_FullJar
            };
        }

        public void SetJarState(int index)
        {
            // Indices above 5 are clamped, so 7 becomes 5 and shows the full jar. Negative indices
            // are not clamped and make the List indexer throw ArgumentOutOfRangeException.
            if (index > MaxJarFillStates)
                index = MaxJarFillStates;

            // Index 2 invokes JarStates_40percent, and index 5 invokes JarStates_FullJar.
            _jarFillStates[index].Invoke();
        }

		public void PopupStates_Empty()
		{
			_popupStates.StateMachine.SendEvent("empty");
		}
		public void PopupStates_New()
		{
			_popupStates.StateMachine.SendEvent("new");
		}
		public void OverlayerBgStates_Empty()
		{
			_overlayerBgStates.StateMachine.SendEvent("empty");
		}
		public void OverlayerBgStates_Intro()
		{
			_overlayerBgStates.StateMachine.SendEvent("intro");
		}
		public void OverlayerBgStates_Outro()
		{
			_overlayerBgStates.StateMachine.SendEvent("outro");
		}
		public void OverlayerBgStates_Static()
		{
			_overlayerBgStates.StateMachine.SendEvent("static");
		}
		public void BtnStates_Empty()
		{
			_btnStates.StateMachine.SendEvent("empty");
		}
		public void BtnStates_Intro()
		{
			_btnStates.StateMachine.SendEvent("intro");
		}
		public void BtnStates_Outro()
		{
			_btnStates.StateMachine.SendEvent("outro");
		}
		public void ClaimBtn_Up()
		{
			_claimBtn.StateMachine.SendEvent("up");
		}
		/// <summary>
		/// Get and claim go to the state node nested inside the claim button, not to the button's
		/// own state machine that ClaimBtn_Up targets.
		/// </summary>
		public void TipJarBtnStates_Get()
		{
			_tipJarBtnStates.StateMachine.SendEvent("get");
		}
		public void TipJarBtnStates_Claim()
		{
			_tipJarBtnStates.StateMachine.SendEvent("claim");
		}
		public void JarStates_FullJar()
		{
			_jarStates.StateMachine.SendEvent("fullJar");
		}
		public void JarStates_EmptyJar()
		{
			_jarStates.StateMachine.SendEvent("emptyJar");
		}
		public void JarStates_0percent()
		{
			_jarStates.StateMachine.SendEvent("0percent");
		}
		public void JarStates_20percent()
		{
			_jarStates.StateMachine.SendEvent("20percent");
		}
		public void JarStates_40percent()
		{
			_jarStates.StateMachine.SendEvent("40percent");
		}
		public void JarStates_60percent()
		{
			_jarStates.StateMachine.SendEvent("60percent");
		}
		public void JarStates_80percent()
		{
			_jarStates.StateMachine.SendEvent("80percent");
		}
		/// <summary>
		/// This is not in the fill list, so SetJarState never sends "100percent"; only a direct
		/// call does.
		/// </summary>
		public void JarStates_100percent()
		{
			_jarStates.StateMachine.SendEvent("100percent");
		}
		public void NewLabelStates_Off()
		{
			_newLabelStates.StateMachine.SendEvent("off");
		}
		public void NewLabelStates_On()
		{
			_newLabelStates.StateMachine.SendEvent("on");
		}
		public void JarLabelStates_Old()
		{
			_jarLabelStates.StateMachine.SendEvent("old");
		}
		public void JarLabelStates_OldToZero()
		{
			_jarLabelStates.StateMachine.SendEvent("oldToZero");
		}
		public void JarLabelStates_New()
		{
			_jarLabelStates.StateMachine.SendEvent("new");
		}
		public void RefillJarStates_Empty()
		{
			_refillJarStates.StateMachine.SendEvent("empty");
		}
		public void RefillJarStates_Intro()
		{
			_refillJarStates.StateMachine.SendEvent("intro");
		}
		public void RefillJarStates_Outro()
		{
			_refillJarStates.StateMachine.SendEvent("outro");
		}
		public void FullJarRewardStates_Empty()
		{
			_fullJarRewardStates.StateMachine.SendEvent("empty");
		}
		public void FullJarRewardStates_Intro()
		{
			_fullJarRewardStates.StateMachine.SendEvent("intro");
		}
		public void FullJarRewardStates_Outro()
		{
			_fullJarRewardStates.StateMachine.SendEvent("outro");
		}

        protected override void InitializeComponents()
        {
            // Nodes are looked up parent first: popupStates comes from the scene object, then its
            // children, then grandchildren such as claimBtn under btnStates and tipJarBtnStates
            // under claimBtn. Each lookup can run only after the node it searches under is
            // assigned.
            this._popupStates = this._sceneObject.FindById<ControlNode>("popupStates");
            this._overlayerBgStates = this._popupStates.FindById<ControlNode>("overlayerBgStates");
            this._btnStates = this._popupStates.FindById<ControlNode>("btnStates");
            this._jarStates = this._popupStates.FindById<ControlNode>("jarStates");
            this._refillJarStates = this._popupStates.FindById<ControlNode>("refillJarStates");
            this._fullJarRewardStates = this._popupStates.FindById<ControlNode>("fullJarRewardStates");
            this._claimBtn = this._btnStates.FindById<ButtonNode>("claimBtn");
            this._newLabelStates = this._jarStates.FindById<ControlNode>("newLabelStates");
            this._jarLabelStates = this._jarStates.FindById<ControlNode>("jarLabelStates");
            this._fullRewardTxt = this._fullJarRewardStates.FindById<BitmapTextNode>("fullRewardTxt");
            this._tipJarBtnStates = this._claimBtn.FindById<ControlNode>("tipJarBtnStates");
            this._oldTipsAmountTxt = this._jarLabelStates.FindById<BitmapTextNode>("oldTipsAmountTxt");
            this._newTipsAmountTxt = this._jarLabelStates.FindById<BitmapTextNode>("newTipsAmountTxt");
            // The base call runs once every node field has been assigned.
            base.InitializeComponents();
        }
    }
}
