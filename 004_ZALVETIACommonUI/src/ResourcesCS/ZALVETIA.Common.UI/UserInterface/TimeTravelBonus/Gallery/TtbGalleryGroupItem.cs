/*
 * Builds one gallery group as a grid of event tiles, four per row. Collected events become
 * TtbCollectedUiControl tiles and the rest become TtbNotCollectedUiControl tiles. Each tile's root
 * node is detached from its control, which is then disposed, and only the node is kept in
 * _galleryEventItems and the layout. StartRotation and EndRotation turn those nodes into a
 * staggered animation sequence. Clicking a collected tile's big-icon button creates a
 * TtbBigIconUiControl, stores it in CurrentBigEvent, and passes it to the owner through the attach
 * callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Layouts;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.TimeTravelBonus;
using Slots.Common.Images;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.TimeTravelBonus.Gallery
{
    public class TtbGalleryGroupItem
    {
        /// <summary>
        /// The row width of the grid. It also sets how many leading items get a stagger delay in
        /// StartAnimation.
        /// </summary>
        private const int EventInRowCount = 4;

        private readonly LoadImageHelper _loadImageHelper;
        private readonly Game _game;
        private readonly Action<ControlNode> _attachToParentAction;
        private readonly Action _backEmergenceAction;
        private readonly IUiControlFactory _controlFactory;

        private readonly List<ControlNode> _galleryEventItems = new List<ControlNode>();

        /// <summary>
        /// Blocks a second big-icon creation while one is still being awaited.
        /// </summary>
        private bool _isBigEventLoading;

        public LinearLayout GalleryGroupLayout { get; private set; }

        public TtbBigIconUiControl CurrentBigEvent { get; set; }

        /// <summary>
        /// Set in CreateEventGroup, so it is zero until InitializeAsync has finished.
        /// </summary>
        public int RotationDuration { get; private set; }

        public TtbGalleryGroupItem(LoadImageHelper loadImageHelper, Game game, Action<ControlNode> attachToParentAction, Action backEmergenceAction, IUiControlFactory controlFactory)
        {
            _loadImageHelper = loadImageHelper;
            _game = game;
            _attachToParentAction = attachToParentAction;
            _backEmergenceAction = backEmergenceAction;
            _controlFactory = controlFactory;
        }

        public Task InitializeAsync(GalleryGroupDto galleryGroupDto, IList<TtbEventImage> eventImages)
        {
            return CreateEventGroup(galleryGroupDto, eventImages);
        }

        public SequenceInterval StartRotation()
        {
            return StartAnimation(TtbCollectedUiControl.States.RotationFirstPart);
        }

        public SequenceInterval EndRotation()
        {
            return StartAnimation(TtbCollectedUiControl.States.RotationSecondPart);
        }

        /// <summary>
        /// The delay is integer-divided. For example, a RotationDuration of 1000 gives 83, and one
        /// below 12 gives 0. The delay is added only after the items at indices 0 to 3. With six
        /// items the sequence is: post 0, wait, post 1, wait, post 2, wait, post 3, wait, post 4,
        /// post 5. So only the first row is staggered.
        /// </summary>
        private SequenceInterval StartAnimation(string stateName)
        {
            var eventAnimationList = new List<AbstractIntervalAction>();
            // Deploy rotation for elements in animation
            var rotationDelay = RotationDuration /12;
            for (var i = 0; i < _galleryEventItems.Count; i++)
            {
                var item = _galleryEventItems[i];
                // item is declared inside the loop, so each lambda captures its own node rather
                // than the last one.
                eventAnimationList.Add(new FuncIntervalAction(() => item.PostStateMachineEvent(stateName), true));
                if (i < EventInRowCount)
                {
                    eventAnimationList.Add(new EmptyIntervalAction(rotationDelay));
                }
            }

            return new SequenceInterval(eventAnimationList);
        }

        private async Task CreateEventGroup(GalleryGroupDto galleryGroup, IList<TtbEventImage> eventImages)
        {
            var vLayout = new LinearLayout(_game, LinearLayout.Direction.Down);
            // Batch splits the events into rows of at most four. For example, ten events give rows
            // of 4, 4 and 2.
            foreach (var group in galleryGroup.galleryEvents.Batch(EventInRowCount))
            {
                var hLayout = new LinearLayout(_game, LinearLayout.Direction.Right);
                foreach (var item in group)
                {
                    // An event with no matching image gets a null URL, and InitializeUiControl
                    // then skips loading an image.
                    var eventImage = eventImages.FirstOrDefault(x => x.id == item.eventId);
                    // The awaits run one tile at a time, so _galleryEventItems keeps the same
                    // order as the grid. StartAnimation depends on that order.
                    var eventNode = item.eventStatus == TtbEventStatus.Collected
                        ? await CreateCollectedEventItem(item, eventImage?.imageUrl)
                        : await CreateNotCollectedEventItem(item);
                    _galleryEventItems.Add(eventNode);
                    hLayout.Add(eventNode);
                }

                hLayout.Layout();
                vLayout.Add(hLayout);
            }

            vLayout.Layout();
            GalleryGroupLayout = vLayout;

            // The duration is read from the first item's RotationFirstPart state. It falls back to
            // 0 when the group is empty or that state is not found.
            var stateVal = _galleryEventItems.FirstOrDefault()?.StateMachine.FindStateById(TtbCollectedUiControl.States.RotationFirstPart);
            RotationDuration = (int) (stateVal?.EnterAction.DurationInMilliseconds ?? 0);
        }

        private async Task<ControlNode> CreateCollectedEventItem(GalleryEvent galleryEvent, string imageUrl)
        {
            var uiControl = await _controlFactory.CreateAndInitializeAsync<TtbCollectedUiControl>();
            InitializeUiControl(uiControl, galleryEvent, imageUrl);
            // While CurrentBigEvent is non-null, clicks on any tile are ignored, so only one
            // enlarged view is shown at a time.
            uiControl.BigIconBtn.Clicked += () =>
            {
                if (CurrentBigEvent != null) return;
                ShowBigEvent(galleryEvent, imageUrl);
            };

            // The root is detached from the control's tree before the control is disposed, and
            // then returned for the layout. The click handler above stays on the button, which
            // lives under this root.
            var root = uiControl.RootObject;
            (root?.Parent as ContainerNode)?.RemoveChild(root, default(ComponentRemoveMode));
            uiControl.Dispose();

            return root;
        }

        private async Task<ControlNode> CreateNotCollectedEventItem(GalleryEvent galleryEvent)
        {
            var uiControl = await _controlFactory.CreateAndInitializeAsync<TtbNotCollectedUiControl>();
            // DateTime.Parse throws FormatException when eventDate cannot be parsed. The text
            // shows month, day and four-digit year separated by dots.
            uiControl.SetDateText(DateTime.Parse(galleryEvent.eventDate).ToString("MM.dd.yyyy"));

            var root = uiControl.RootObject;
            (root?.Parent as ContainerNode)?.RemoveChild(root, default(ComponentRemoveMode));
            uiControl.Dispose();

            return root;
        }

        private async Task ShowBigEvent(GalleryEvent galleryEvent, string imageUrl)
        {
            if (_isBigEventLoading) return;
            _isBigEventLoading = true;
            TtbBigIconUiControl uiControl;
            // The finally block clears the loading flag even if creation fails, so a later click
            // can try again. The exception itself still propagates.
            try
            {
                uiControl = await _controlFactory.CreateAndInitializeAsync<TtbBigIconUiControl>();
            }
            finally
            {
                _isBigEventLoading = false;
            }
            CurrentBigEvent = uiControl;

            // The control is filled before it is attached and shown, so its first visible frame
            // already has the event's content.
            InitializeUiControl(uiControl, galleryEvent, imageUrl);
            _attachToParentAction.Invoke(uiControl);
            _backEmergenceAction.Invoke();

            uiControl.BigIconStatesContainer_ShowAnim();
        }

        private void InitializeUiControl(ITtbUiControlGallery uiControl, GalleryEvent galleryEvent, string imageUrl)
        {
            uiControl
                .WithDescription(galleryEvent.description)
                .WithTitle(galleryEvent.title)
                .WithRarityLevel(galleryEvent.rarityLevel);

            // The image load is started without being awaited, so this method returns before the
            // image arrives.
            if (!string.IsNullOrEmpty(imageUrl))
            {
                _loadImageHelper.LoadImageAsync(uiControl.ImagePlaceholder, imageUrl);
            }
        }
    }
}
