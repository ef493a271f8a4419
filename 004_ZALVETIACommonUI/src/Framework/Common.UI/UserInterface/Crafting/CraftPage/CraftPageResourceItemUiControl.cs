/*
 * Drives one resource tile on the craft page. InitializeComponents binds the scene nodes by id,
 * and SetData then stores the item id and quantities, sets rarity and availability, and picks a
 * layout slot (_controlState) from the item's position among all items. SetBackgroundImage and the
 * Play methods all read _controlState, so SetData must run first; until then they do nothing or
 * fall back to "default" events. The Play methods await state-machine events and unhook the button
 * while the item or image animates, so taps during an animation raise no ResourceItemClicked. The
 * two quantity animations count the gained-quantity text with CountingAnimator and keep
 * _gainedQuantity in step with what is shown.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using ZALVETIA.Common.UserInterface.Challenges;

namespace ZALVETIA.Common.UI.UserInterface.Crafting
{
    /// <summary>
    /// Each instance shows one ingredient. A parent learns which one was tapped by listening to
    /// ResourceItemClicked, which carries the id given to SetData.
    /// </summary>
    [NotUniquePerMoment(6)]
    [SceneResource("Crafting/CraftPage/resourceItem.object", AsyncStates.Deferred)]
    public class CraftPageResourceItemUiControl : LayoutElementUiControl
    {
        #region Scene nodes.
        /// <summary>
        /// InitializeComponents fills all of these. The lookups are nested, so each node is
        /// searched under its parent; for example, _blackboard is found inside
        /// _tableQuantityStates.
        /// </summary>
        protected ControlNode _resourceItemStates;
        protected ControlNode _resourceItemSoundIntro;
        protected BoundsLayoutElementNode _resourceItem;
        protected ControlNode _plateStates;
        protected ControlNode _resourceImageStates;
        protected ControlNode _resourceItemRarity;
        protected ControlNode _tableQuantityStates;
        protected ButtonNode _resourceBtn;
        protected ControlNode _specialRibbon;
        protected ControlNode _resourceImagePositionStates;
        protected ControlNode _blackboard;
        protected ControlNode _imageResourceStates;
        protected BitmapTextNode _resourceRequiredQuantity;
        protected BitmapTextNode _resourceGainedQuantity;
        protected ContainerNode _imageResourceContainer;

        /// <summary>
        /// Lets callers put the resource picture into the image container, which is nested under
        /// the image state and position nodes so it moves with them.
        /// </summary>
        public ContainerNode ResourceImageHolder => _imageResourceContainer;

        #endregion
        #region Events.
        /// <summary>
        /// The argument is _id, which stays 0 if SetData has not been called.
        /// </summary>
        public event Action<int> ResourceItemClicked;
        #endregion

        /// <summary>
        /// _resourceBtn must already be bound by InitializeComponents here, or the subscription
        /// throws.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            _resourceBtn.Clicked += OnResourceBtnClicked;
        }

        protected override void Dispose(bool disposing)
        {
            // Unhooking before base disposal keeps a late click from reaching a disposed control.
            _resourceBtn.Clicked -= OnResourceBtnClicked;

            base.Dispose(disposing);
        }

        private void OnResourceBtnClicked()
        {
            // With no subscribers the null-conditional call does nothing.
            ResourceItemClicked?.Invoke(_id);
        }

        /// <summary>
        /// The key is the total number of items (1 to 6), and the list is indexed by the item's
        /// position. The value is the layout slot stored in _controlState. Each list holds exactly
        /// as many entries as its key, so the range check in SetData keeps the index valid.
        /// Example: 4 items, position 1 gives slot 6. Slot 6 appears only in the 4- and 6-item
        /// layouts.
        /// </summary>
        private readonly Dictionary<int, List<int>> _plateSetups = new Dictionary<int, List<int>>
        {
            { 1, new List<int> { 3 } },
            { 2, new List<int> { 2, 4 } },
            { 3, new List<int> { 2, 3, 4 } },
            { 4, new List<int> { 2, 6, 3, 4 } },
            { 5, new List<int> { 1, 2, 3, 4, 5 } },
            { 6, new List<int> { 1, 2, 6, 3, 4, 5 } }
        };
        private int _id;
        /// <summary>
        /// Stays 0 until SetData gets a valid position. At 0, SetBackgroundImage returns early and
        /// every animation picks the "default" event.
        /// </summary>
        private int _controlState;
        /// <summary>
        /// Kept in sync with the displayed text, so the quantity animations can count from what is
        /// currently shown.
        /// </summary>
        private int _gainedQuantity;
        private int _requiredQuantity;
        /// <summary>
        /// Passed as CountingAnimator.CountingDuration for both quantity animations.
        /// </summary>
        private const int CountdownDuration = 400;

        public CraftPageResourceItemUiControl(BoundsLayoutElementNode rootNode)
            : base(rootNode)
        {
        }

        /// <summary>
        /// Only the text changes. The blackboard available/unavailable state is left as it was.
        /// </summary>
        internal void SetGainedQuantity(int available)
        {
            _gainedQuantity = available;
            _resourceGainedQuantity.TextLineRenderer.Text = _gainedQuantity.ToString();
        }

        internal void SetRequiredQuantity(int required)
        {
            _requiredQuantity = required;
            _resourceRequiredQuantity.TextLineRenderer.Text = _requiredQuantity.ToString();
        }

        /// <summary>
        /// Sets every visual part of the tile from one call, except the plate, which
        /// SetBackgroundImage chooses.
        /// </summary>
        internal void SetData(int id, int position, int totalItems, int available, int required, int rarity, bool isAvailable)
        {
            _id = id;

            // The range check protects both the dictionary lookup and the list index. When it
            // fails, _controlState keeps its previous value rather than resetting. Example: 3
            // items, position 2 gives slot 4.
            if (totalItems > 0 && totalItems <= 6 && position >= 0 && position < totalItems)
            {
                _controlState = _plateSetups[totalItems][position];
            }

            SetGainedQuantity(available);
            SetRequiredQuantity(required);
            // A rarity outside 1 to 5 sends no event, so the rarity node keeps whatever state it
            // had.
            switch (rarity)
            {
                case 1: ResourceItemRarity_1(); break;
                case 2: ResourceItemRarity_2(); break;
                case 3: ResourceItemRarity_3(); break;
                case 4: ResourceItemRarity_4(); break;
                case 5: ResourceItemRarity_5(); break;
            }

            // Availability comes from the caller's flag, not from comparing the two quantities
            // here.
            if (isAvailable) Blackboard_Available(); else Blackboard_Unavailable();
        }

        /// <summary>
        /// Non-special tiles use plate n for slot n. Special tiles use plate n+6 for slots 1 to 5,
        /// so slot 2 gives plate 8. The plate and image-position nodes always get the same number
        /// so the picture lines up with its plate.
        /// </summary>
        internal void SetBackgroundImage(bool isSpecial)
        {
            // Nothing is sent until SetData has produced a layout slot.
            if (_controlState <= 0)
            {
                return;
            }

            switch (_controlState)
            {
                case 1:
                    if (isSpecial) { PlateStates_Plate7(); ResourceImagePositionStates_Plate7(); return; }
                    if (!isSpecial) { PlateStates_Plate1(); ResourceImagePositionStates_Plate1(); return; }
                    break;
                case 2:
                    if (isSpecial) { PlateStates_Plate8(); ResourceImagePositionStates_Plate8(); return; }
                    if (!isSpecial) { PlateStates_Plate2(); ResourceImagePositionStates_Plate2(); return; }
                    break;
                case 3:
                    if (isSpecial) { PlateStates_Plate9(); ResourceImagePositionStates_Plate9(); return; }
                    if (!isSpecial) { PlateStates_Plate3(); ResourceImagePositionStates_Plate3(); return; }
                    break;
                case 4:
                    if (isSpecial) { PlateStates_Plate10(); ResourceImagePositionStates_Plate10(); return; }
                    if (!isSpecial) { PlateStates_Plate4(); ResourceImagePositionStates_Plate4(); return; }
                    break;
                case 5:
                    if (isSpecial) { PlateStates_Plate11(); ResourceImagePositionStates_Plate11(); return; }
                    if (!isSpecial) { PlateStates_Plate5(); ResourceImagePositionStates_Plate5(); return; }
                    break;
                // Slot 6 has no special branch. A special tile in slot 6 therefore falls through
                // to the shared fallback below.
                case 6:
                    if (!isSpecial) { PlateStates_Plate6(); ResourceImagePositionStates_Plate6(); return; }
                    break;
            }

            // Reached only for special tiles in slot 6, or for a slot above 6 that the layout
            // table never produces. Such tiles get plate 9 and position 9.
            if (isSpecial)
            {
                PlateStates_Plate9();
                ResourceImagePositionStates_Plate9();
            }
            else
            {
                PlateStates_Plate3();
                ResourceImagePositionStates_Plate3();
            }
        }

        /// <summary>
        /// Unhooking OnResourceBtnClicked for the length of the awaited event blocks taps during
        /// the animation. The finally block re-adds the handler even if the await is cancelled
        /// through disposeToken or throws.
        /// </summary>
        private async Task PlayResourceAnimationAndDisableClickAsync(ControlNode node, string eventId, CancellationToken disposeToken)
        {
            try
            {
                _resourceBtn.Clicked -= OnResourceBtnClicked;
                await node.PostStateMachineEventAsync(eventId, disposeToken);
            }
            finally
            {
                _resourceBtn.Clicked += OnResourceBtnClicked;
            }
        }

        /// <summary>
        /// The sound node gets "empty" and then "on" through plain SendEvent, which is not awaited,
        /// so only the item animation is waited on.
        /// </summary>
        internal Task PlayIntroAnimationAsync(CancellationToken disposeToken)
        {
            ResourceItemSoundIntro_Empty();
            ResourceItemSoundIntro_On();

            string eventId = "default";
            // Slots 3 and 6 share "anim3". Slot 0, or any slot outside 1 to 6, posts "default".
            // Example: position 1 of 4 items is slot 6, so the intro posts "anim3".
            switch (_controlState)
            {
                case 1: eventId = "anim1"; break;
                case 2: eventId = "anim2"; break;
                case 3:
                case 6: eventId = "anim3"; break;
                case 4: eventId = "anim4"; break;
                case 5: eventId = "anim5"; break;
                default: eventId = "default"; break;
            }

            return PlayResourceAnimationAndDisableClickAsync(_resourceItemStates, eventId, disposeToken);
        }

        /// <summary>
        /// The exit event is the same for every layout slot and goes to the same node as the intro.
        /// </summary>
        internal Task PlayOutroAnimationAsync(CancellationToken disposeToken)
        {
            return PlayResourceAnimationAndDisableClickAsync(_resourceItemStates, "exit", disposeToken);
        }

        /// <summary>
        /// Animates only the resource image node, not the whole item. The slot mapping matches the
        /// intro, with "plateAnim" names.
        /// </summary>
        internal Task PlayCraftAnimationAsync(CancellationToken disposeToken)
        {
            string eventId = "default";
            switch (_controlState)
            {
                case 1: eventId = "plateAnim1"; break;
                case 2: eventId = "plateAnim2"; break;
                case 3:
                case 6: eventId = "plateAnim3"; break;
                case 4: eventId = "plateAnim4"; break;
                case 5: eventId = "plateAnim5"; break;
                default: eventId = "default"; break;
            }

            return PlayResourceAnimationAndDisableClickAsync(_resourceImageStates, eventId, disposeToken);
        }

        /// <summary>
        /// Uses the same slot mapping as the craft animation, on the image node. Slot 6 uses
        /// "reappear3", so the "reappear6" helper is not used by this path.
        /// </summary>
        internal Task PlayResourceReappearAnimationAsync(CancellationToken disposeToken)
        {
            string eventId = "default";
            switch (_controlState)
            {
                case 1: eventId = "reappear1"; break;
                case 2: eventId = "reappear2"; break;
                case 3:
                case 6: eventId = "reappear3"; break;
                case 4: eventId = "reappear4"; break;
                case 5: eventId = "reappear5"; break;
                default: eventId = "default"; break;
            }

            return PlayResourceAnimationAndDisableClickAsync(_resourceImageStates, eventId, disposeToken);
        }

        /// <summary>
        /// Not wrapped in PlayResourceAnimationAndDisableClickAsync, so the button stays clickable
        /// during the bounce.
        /// </summary>
        internal Task PlayTableQuantityBounceInAnimationAsync(CancellationToken disposeToken)
        {
            return _tableQuantityStates.PostStateMachineEventAsync("bounceIn", disposeToken);
        }

        internal Task PlayTableQuantityBounceOutAnimationAsync(CancellationToken disposeToken)
        {
            return _tableQuantityStates.PostStateMachineEventAsync("bounceOut", disposeToken);
        }

        /// <summary>
        /// Counts the gained text up to the required amount and then marks the tile available.
        /// Example: gained 2 and required 5 counts 2 to 5, shows available, and stores 5. While the
        /// count runs, _gainedQuantity still holds the old value.
        /// </summary>
        internal async Task PlayIngredientQuantityBuyAnimationAsync(CancellationToken disposeToken)
        {
            // Nothing to buy when the tile already has enough, so no count and no state change.
            if (_gainedQuantity >= _requiredQuantity)
            {
                return;
            }

            CountingAnimator animator = new CountingAnimator(_gainedQuantity, _requiredQuantity, _resourceGainedQuantity, "{0}")
            {
                CountingDuration = CountdownDuration
            };

            await animator.StartAsync();

            Blackboard_Available();
            _gainedQuantity = _requiredQuantity;
        }

        /// <summary>
        /// Counts the gained text down by one craft's worth, then shows available only if the rest
        /// still covers another craft. Example: gained 7 and required 3 counts to 4 and shows
        /// available; gained 4 ends at 1 and shows unavailable. There is no lower guard: gained 2
        /// and required 3 counts to -1 and stores -1.
        /// </summary>
        internal async Task PlayIngredientQuantityPrepAnimationAsync(CancellationToken disposeToken)
        {
            CountingAnimator animator = new CountingAnimator(_gainedQuantity, _gainedQuantity - _requiredQuantity, _resourceGainedQuantity, "{0}")
            {
                CountingDuration = CountdownDuration
            };

            await animator.StartAsync();

            // Updated only after the count finishes, so the field matches the final displayed
            // number.
            _gainedQuantity -= _requiredQuantity;

            if (_gainedQuantity >= _requiredQuantity)
            {
                Blackboard_Available();
            }
            else
            {
                Blackboard_Unavailable();
            }
        }

        /// <summary>
        /// Sent without awaiting, so any transition runs after this returns.
        /// </summary>
        internal void SetDefaultState()
        {
            ResourceItemStates_Default();
        }

        /// <summary>
        /// These helpers each send one event synchronously and do not wait for the transition. The
        /// Play methods use PostStateMachineEventAsync for the same nodes when they must await the
        /// animation.
        /// </summary>
        public void ResourceItemStates_Empty()
        {
            _resourceItemStates.StateMachine.SendEvent("empty");
        }

        public void ResourceItemStates_Default()
        {
            _resourceItemStates.StateMachine.SendEvent("default");
        }

        public void ResourceItemStates_Anim1()
        {
            _resourceItemStates.StateMachine.SendEvent("anim1");
        }

        public void ResourceItemStates_Anim2()
        {
            _resourceItemStates.StateMachine.SendEvent("anim2");
        }

        public void ResourceItemStates_Anim3()
        {
            _resourceItemStates.StateMachine.SendEvent("anim3");
        }

        public void ResourceItemStates_Anim4()
        {
            _resourceItemStates.StateMachine.SendEvent("anim4");
        }

        public void ResourceItemStates_Anim5()
        {
            _resourceItemStates.StateMachine.SendEvent("anim5");
        }

        public void ResourceItemStates_Anim6()
        {
            _resourceItemStates.StateMachine.SendEvent("anim6");
        }

        public void ResourceItemStates_Exit()
        {
            _resourceItemStates.StateMachine.SendEvent("exit");
        }

        /// <summary>
        /// Plates 1 to 6 are chosen for normal tiles and 7 to 11 for special ones by
        /// SetBackgroundImage.
        /// </summary>
        public void PlateStates_Plate1()
        {
            _plateStates.StateMachine.SendEvent("plate1");
        }

        public void PlateStates_Plate2()
        {
            _plateStates.StateMachine.SendEvent("plate2");
        }

        public void PlateStates_Plate3()
        {
            _plateStates.StateMachine.SendEvent("plate3");
        }

        public void PlateStates_Plate4()
        {
            _plateStates.StateMachine.SendEvent("plate4");
        }

        public void PlateStates_Plate5()
        {
            _plateStates.StateMachine.SendEvent("plate5");
        }

        public void PlateStates_Plate6()
        {
            _plateStates.StateMachine.SendEvent("plate6");
        }

        public void PlateStates_Plate7()
        {
            _plateStates.StateMachine.SendEvent("plate7");
        }

        public void PlateStates_Plate8()
        {
            _plateStates.StateMachine.SendEvent("plate8");
        }

        public void PlateStates_Plate9()
        {
            _plateStates.StateMachine.SendEvent("plate9");
        }

        public void PlateStates_Plate10()
        {
            _plateStates.StateMachine.SendEvent("plate10");
        }

        public void PlateStates_Plate11()
        {
            _plateStates.StateMachine.SendEvent("plate11");
        }

        /// <summary>
        /// Not called anywhere in this class. SetBackgroundImage changes the plate but leaves the
        /// ribbon alone.
        /// </summary>
        public void SpecialRibbon_Show()
        {
            _specialRibbon.StateMachine.SendEvent("show");
        }

        public void SpecialRibbon_Hide()
        {
            _specialRibbon.StateMachine.SendEvent("hide");
        }

        /// <summary>
        /// "default" here affects only the image node, separately from the item-level "default"
        /// sent by SetDefaultState.
        /// </summary>
        public void ResourceImageStates_Default()
        {
            _resourceImageStates.StateMachine.SendEvent("default");
        }

        public void ResourceImageStates_PlateAnim1()
        {
            _resourceImageStates.StateMachine.SendEvent("plateAnim1");
        }

        public void ResourceImageStates_PlateAnim2()
        {
            _resourceImageStates.StateMachine.SendEvent("plateAnim2");
        }

        public void ResourceImageStates_PlateAnim3()
        {
            _resourceImageStates.StateMachine.SendEvent("plateAnim3");
        }

        public void ResourceImageStates_PlateAnim4()
        {
            _resourceImageStates.StateMachine.SendEvent("plateAnim4");
        }

        public void ResourceImageStates_PlateAnim5()
        {
            _resourceImageStates.StateMachine.SendEvent("plateAnim5");
        }

        public void ResourceImageStates_Reappear1()
        {
            _resourceImageStates.StateMachine.SendEvent("reappear1");
        }

        public void ResourceImageStates_Reappear2()
        {
            _resourceImageStates.StateMachine.SendEvent("reappear2");
        }

        public void ResourceImageStates_Reappear3()
        {
            _resourceImageStates.StateMachine.SendEvent("reappear3");
        }

        public void ResourceImageStates_Reappear4()
        {
            _resourceImageStates.StateMachine.SendEvent("reappear4");
        }

        public void ResourceImageStates_Reappear5()
        {
            _resourceImageStates.StateMachine.SendEvent("reappear5");
        }

        public void ResourceImageStates_Reappear6()
        {
            _resourceImageStates.StateMachine.SendEvent("reappear6");
        }

        /// <summary>
        /// Numbered to match the plate events, so each plate and its image position are set in
        /// pairs.
        /// </summary>
        public void ResourceImagePositionStates_Plate1()
        {
            _resourceImagePositionStates.StateMachine.SendEvent("plate1");
        }

        public void ResourceImagePositionStates_Plate2()
        {
            _resourceImagePositionStates.StateMachine.SendEvent("plate2");
        }

        public void ResourceImagePositionStates_Plate3()
        {
            _resourceImagePositionStates.StateMachine.SendEvent("plate3");
        }

        public void ResourceImagePositionStates_Plate4()
        {
            _resourceImagePositionStates.StateMachine.SendEvent("plate4");
        }

        public void ResourceImagePositionStates_Plate5()
        {
            _resourceImagePositionStates.StateMachine.SendEvent("plate5");
        }

        public void ResourceImagePositionStates_Plate6()
        {
            _resourceImagePositionStates.StateMachine.SendEvent("plate6");
        }

        public void ResourceImagePositionStates_Plate7()
        {
            _resourceImagePositionStates.StateMachine.SendEvent("plate7");
        }

        public void ResourceImagePositionStates_Plate8()
        {
            _resourceImagePositionStates.StateMachine.SendEvent("plate8");
        }

        public void ResourceImagePositionStates_Plate9()
        {
            _resourceImagePositionStates.StateMachine.SendEvent("plate9");
        }

        public void ResourceImagePositionStates_Plate10()
        {
            _resourceImagePositionStates.StateMachine.SendEvent("plate10");
        }

        public void ResourceImagePositionStates_Plate11()
        {
            _resourceImagePositionStates.StateMachine.SendEvent("plate11");
        }

        /// <summary>
        /// Not called within this class.
        /// </summary>
        public void ImageResourceStates_Found()
        {
            _imageResourceStates.StateMachine.SendEvent("found");
        }

        public void ImageResourceStates_NotFound()
        {
            _imageResourceStates.StateMachine.SendEvent("notFound");
        }

        /// <summary>
        /// SetData sends only the events for 1 to 5. The static_ variants further down are not sent
        /// by this class.
        /// </summary>
        public void ResourceItemRarity_1()
        {
            _resourceItemRarity.StateMachine.SendEvent("1");
        }

        public void ResourceItemRarity_2()
        {
            _resourceItemRarity.StateMachine.SendEvent("2");
        }

        public void ResourceItemRarity_3()
        {
            _resourceItemRarity.StateMachine.SendEvent("3");
        }

        public void ResourceItemRarity_4()
        {
            _resourceItemRarity.StateMachine.SendEvent("4");
        }

        public void ResourceItemRarity_5()
        {
            _resourceItemRarity.StateMachine.SendEvent("5");
        }

        public void ResourceItemRarity_Static1()
        {
            _resourceItemRarity.StateMachine.SendEvent("static_1");
        }

        public void ResourceItemRarity_Static2()
        {
            _resourceItemRarity.StateMachine.SendEvent("static_2");
        }

        public void ResourceItemRarity_Static3()
        {
            _resourceItemRarity.StateMachine.SendEvent("static_3");
        }

        public void ResourceItemRarity_Static4()
        {
            _resourceItemRarity.StateMachine.SendEvent("static_4");
        }

        public void ResourceItemRarity_Static5()
        {
            _resourceItemRarity.StateMachine.SendEvent("static_5");
        }

        /// <summary>
        /// BounceIn and BounceOut here are fire-and-forget versions of the two awaited bounce
        /// methods.
        /// </summary>
        public void TableQuantityStates_Static()
        {
            _tableQuantityStates.StateMachine.SendEvent("static");
        }

        public void TableQuantityStates_BounceIn()
        {
            _tableQuantityStates.StateMachine.SendEvent("bounceIn");
        }

        public void TableQuantityStates_BounceOut()
        {
            _tableQuantityStates.StateMachine.SendEvent("bounceOut");
        }

        /// <summary>
        /// Chosen by SetData's flag and again at the end of each quantity animation.
        /// </summary>
        public void Blackboard_Available()
        {
            _blackboard.StateMachine.SendEvent("available");
        }

        public void Blackboard_Unavailable()
        {
            _blackboard.StateMachine.SendEvent("unavailable");
        }

        /// <summary>
        /// Not called within this class.
        /// </summary>
        public void ResourceBtn_Up()
        {
            _resourceBtn.StateMachine.SendEvent("up");
        }

        /// <summary>
        /// Used together with ResourceItemSoundIntro_On by PlayIntroAnimationAsync, "empty" first.
        /// </summary>
        public void ResourceItemSoundIntro_Empty()
        {
            _resourceItemSoundIntro.StateMachine.SendEvent("empty");
        }

        public void ResourceItemSoundIntro_On()
        {
            _resourceItemSoundIntro.StateMachine.SendEvent("on");
        }

        /// <summary>
        /// The order matters because each lookup searches inside a node found by an earlier line.
        /// The ids must match the scene object. The base call comes last, after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _resourceItemStates = _sceneObject.FindById<ControlNode>("resourceItemStates");
            _resourceItemSoundIntro = _sceneObject.FindById<ControlNode>("resourceItemSoundIntro");
            _resourceItem = _resourceItemStates.FindById<BoundsLayoutElementNode>("resourceItem");
            _plateStates = _resourceItem.FindById<ControlNode>("plateStates");
            _resourceImageStates = _resourceItem.FindById<ControlNode>("resourceImageStates");
            _resourceItemRarity = _resourceItem.FindById<ControlNode>("resourceItemRarity");
            _tableQuantityStates = _resourceItem.FindById<ControlNode>("tableQuantityStates");
            _resourceBtn = _resourceItem.FindById<ButtonNode>("resourceBtn");
            _specialRibbon = _plateStates.FindById<ControlNode>("specialRibbon");
            _resourceImagePositionStates = _resourceImageStates.FindById<ControlNode>("resourceImagePositionStates");
            _blackboard = _tableQuantityStates.FindById<ControlNode>("blackboard");
            _imageResourceStates = _resourceImagePositionStates.FindById<ControlNode>("imageResourceStates");
            _resourceRequiredQuantity = _blackboard.FindById<BitmapTextNode>("resourceRequiredQuantity");
            _resourceGainedQuantity = _blackboard.FindById<BitmapTextNode>("resourceGainedQuantity");
            _imageResourceContainer = _imageResourceStates.FindById<ContainerNode>("imageResourceContainer");

            base.InitializeComponents();
        }

        /// <summary>
        /// Same strings as the helpers above, but those methods pass literals rather than these
        /// constants, so editing a constant here does not change what they send.
        /// </summary>
        public static class States
        {
            public const string Empty = "empty";
            public const string Default = "default";
            public const string Anim1 = "anim1";
            public const string Anim2 = "anim2";
            public const string Anim3 = "anim3";
            public const string Anim4 = "anim4";
            public const string Anim5 = "anim5";
            public const string Anim6 = "anim6";
            public const string Exit = "exit";
            public const string Plate1 = "plate1";
            public const string Plate2 = "plate2";
            public const string Plate3 = "plate3";
            public const string Plate4 = "plate4";
            public const string Plate5 = "plate5";
            public const string Plate6 = "plate6";
            public const string Plate7 = "plate7";
            public const string Plate8 = "plate8";
            public const string Plate9 = "plate9";
            public const string Plate10 = "plate10";
            public const string Plate11 = "plate11";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string PlateAnim1 = "plateAnim1";
            public const string PlateAnim2 = "plateAnim2";
            public const string PlateAnim3 = "plateAnim3";
            public const string PlateAnim4 = "plateAnim4";
            public const string PlateAnim5 = "plateAnim5";
            public const string Reappear1 = "reappear1";
            public const string Reappear2 = "reappear2";
            public const string Reappear3 = "reappear3";
            public const string Reappear4 = "reappear4";
            public const string Reappear5 = "reappear5";
            public const string Reappear6 = "reappear6";
            public const string Found = "found";
            public const string NotFound = "notFound";
            /// <summary>
            /// Rarity event names, matching the strings sent by ResourceItemRarity_1 to _5.
            /// </summary>
            public const string N1 = "1";
            public const string N2 = "2";
            public const string N3 = "3";
            public const string N4 = "4";
            public const string N5 = "5";
            public const string Static1 = "static_1";
            public const string Static2 = "static_2";
            public const string Static3 = "static_3";
            public const string Static4 = "static_4";
            public const string Static5 = "static_5";
            /// <summary>
            /// The table-quantity resting event, separate from the per-rarity Static1 to Static5
            /// names above.
            /// </summary>
            public const string Static = "static";
            public const string BounceIn = "bounceIn";
            public const string BounceOut = "bounceOut";
            public const string Available = "available";
            public const string Unavailable = "unavailable";
            public const string Up = "up";
            public const string On = "on";
        }
    }
}
