/*
 * Shows one special badge with an optional reward date and coin amount, using a checkbox node from
 * the scene. InitializeComponents finds the nodes, OnInitialize clears the title and hooks the
 * checkbox click, and PostInitialize fills the texts from a BadgeInfo. The first click on a badge
 * that has a date or a reward sends the "up" state and checks the box to show that info, and
 * HideRewardInfo unchecks it. Every click, whether it reveals anything or not, is passed on
 * through Clicked.
 */
using System;
using ZALVETIA.Common.Model.UserCenter.BadgesAndMedals;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;
using ZALVETIA.Common.UI.UserInterface.Factory;

namespace ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.Badges
{
    [SceneResource("ChallengeShowroom/ShowroomPopup/BadgeSpecialContainer.object")]
    public class SpecialBadgeContainer :  UiControl, IBadgeContainer, IImageContainer
    {
        public static class States
        {
            public const string Init = "init";

            public const string Up = "up";
        }
        
        #region private fields
        private DateTime? _rewardDate;

        private double? _rewardCoins;

        /// <summary>
        /// Set on the first revealing click and not cleared anywhere in this class, so the reveal
        /// in OnButtonClicked runs at most once per instance.
        /// </summary>
        private bool _isDateShowingActivated;
        #endregion
        
        #region scene components

        protected CheckBoxNode _specialBadgeStates;
        protected MultilineBitmapTextNode _reward;
        protected MultilineBitmapTextNode _date;
        protected MultilineBitmapTextNode _title;
        protected ContainerNode _badge;
        protected ContainerNode _badgeHolder;
        #endregion
        
        #region public properties

        public event Action Clicked;
        /// <summary>
        /// Badge images go into the BadgeHolder node, which is found under Badge.
        /// </summary>
        public ContainerNode ImageHolder => _badgeHolder;

        public bool IsOldBadge => false;

        #endregion

        public SpecialBadgeContainer(AbstractNode rootNode) : base(rootNode) { }

        /// <summary>
        /// Texts are written only for values that are present, so a null date or reward leaves that
        /// node with the text the scene gave it. The reward is cast to long before shortening, so
        /// 1500.7 is formatted as 1500.
        /// </summary>
        public void PostInitialize(BadgeInfo badgeInfo)
        {
            _rewardDate = badgeInfo.Date;
            _rewardCoins = badgeInfo.Reward;

            if (_rewardDate != null)
            {
                _date.TextRenderer.Text = _rewardDate.Value.ToFormattedString('/');
            }
            
            if (_rewardCoins != null)
            {
                _reward.TextRenderer.Text = ((long) _rewardCoins).ToShortenedStringEx();
            }
        }

        public void HideRewardInfo()
        {
            if (_rewardDate != null || _rewardCoins != null)
            {
                // Unchecks only a box that was checked through the reveal path, and leaves the
                // activation flag set.
                if (_isDateShowingActivated && _specialBadgeStates.Checked)
                {
                    _specialBadgeStates.Checked = false;
                }
            }
        }

        public void ShowShine() { }

        #region controls initialization

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _title.TextRenderer.Text = string.Empty;
            _specialBadgeStates.Clicked += OnButtonClicked;
        }
        
        private void OnButtonClicked()
        {
            if (_rewardDate != null || _rewardCoins != null)
            {
                // The "up" event and Checked are set together so the visual state and the checkbox
                // agree. Later clicks skip this block and only raise Clicked.
                if (!_isDateShowingActivated)
                {
                    SpecialBadgeStates_Up();
                    _specialBadgeStates.Checked = true;
                    _isDateShowingActivated = true;
                }
            }
            
            Clicked?.Invoke();

        }

        #region state machines

        public void SpecialBadgeStates_Init()
        {
            _specialBadgeStates.StateMachine.SendEvent(States.Init);
        }

        public void SpecialBadgeStates_Up()
        {
            _specialBadgeStates.StateMachine.SendEvent(States.Up);
        }

        #endregion

        /// <summary>
        /// Reward, Date, Title and Badge are searched under SpecialBadgeStates, and BadgeHolder
        /// under Badge, so this lookup order is required. All fields are assigned before the base
        /// call runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _specialBadgeStates = _sceneObject.FindById<CheckBoxNode>("SpecialBadgeStates");
            _reward = _specialBadgeStates.FindById<MultilineBitmapTextNode>("Reward");
            _date = _specialBadgeStates.FindById<MultilineBitmapTextNode>("Date");
            _title = _specialBadgeStates.FindById<MultilineBitmapTextNode>("Title");
            _badge = _specialBadgeStates.FindById<ContainerNode>("Badge");
            _badgeHolder = _badge.FindById<ContainerNode>("BadgeHolder");
            base.InitializeComponents();
        }
        #endregion
    }
}
