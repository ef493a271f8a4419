/*
 * Represents one resource slot on a storage shelf. It shows the available quantity, a rarity badge
 * and a plate, and it can look locked or unlocked; it reports clicks with the item's id. The plate
 * depends on the slot's place on the shelf and on whether the item is special. Callers use SetData
 * first, which stores the id and turns the shelf index into a plate position from 1 to 5.
 * ChangeStates then reads that position to choose the plate, plate type and image states.
 * ShakeResourceItemAsync picks a shake animation by the same position. Each visual change is a
 * named event sent to the state machine of one child node.
 */
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Crafting
{
    [NotUniquePerMoment(100)]
    [SceneResource("Crafting/StoragePage/storageItem.object")]
    public class StoragePageResourceItemUiControl : Slots.Common.Screen.LayoutElementUiControl
    {
        /// <summary>
        /// Exposes the holder for the resource picture, which sits at the end of the image state
        /// nodes.
        /// </summary>
        public ContainerNode ResourceImageHolder => _imageResourceContainer;
        /// <summary>
        /// Raised with the id stored by SetData each time the resource button is clicked.
        /// </summary>
        public event Action<int> ResourceItemClicked;

        protected ControlNode _storageItemStates;
        protected ControlNode _plateStates;
        protected ControlNode _imageResourceStates;
        protected ControlNode _resourceItemRarity;
        /// <summary>
        /// The quantity label; ChangeStates leaves it blank for locked items.
        /// </summary>
        protected BitmapTextNode _resourceQuantity1;
        protected ButtonNode _resourceBtn;
        /// <summary>
        /// Plate type nodes 1 to 5. ChangeStates enables or disables only the node that matches the
        /// slot's position; the other four keep their last state.
        /// </summary>
        protected ControlNode _plateType1;
        protected ControlNode _plateType2;
        protected ControlNode _plateType3;
        protected ControlNode _plateType4;
        protected ControlNode _plateType5;
        protected ControlNode _specialRibbon;
        protected ControlNode _imageFoundStates;
        protected ControlNode _resourceImageStates;
        protected ContainerNode _imageResourceContainer;

        //number of items on the shelf, index of the special item, number of item on the special plate
        private readonly Dictionary<int, List<int>> _specialPlateSetups = new Dictionary<int, List<int>>
                                                                    {
                                                                            //totalitems 1
                                                                            { 1, new List<int>(){3}},
                                                                            //totalItems 2
                                                                            { 2, new List<int>(){2,4}},
                                                                            //totalItems 3
                                                                            { 3, new List<int>(){2,3,4}},
                                                                            //totalItems 4
                                                                            { 4, new List<int>(){2,3,3,4}},
                                                                            //totalItems 5
                                                                            { 5, new List<int>(){1,2,3,4,5}},
                                                                    };
        /// <summary>
        /// The id set by SetData and passed to ResourceItemClicked; it is 0 until SetData runs.
        /// </summary>
        private int _id;
        /// <summary>
        /// The one-based plate position chosen by SetData. It stays 0 until then, so ChangeStates
        /// falls into the plate 3 branch and ShakeResourceItemAsync plays nothing.
        /// </summary>
        private int _positionOnShelf;

        public StoragePageResourceItemUiControl(BoundsLayoutElementNode rootNode) : base(rootNode) { }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Clicks are passed to OnResourceBtnClicked, which raises ResourceItemClicked.
            _resourceBtn.Clicked += OnResourceBtnClicked;
        }

        protected override void Dispose(bool disposing)
        {
            // Removes the click handler before base disposal, so the button no longer calls back
            // into a disposed control.
            _resourceBtn.Clicked -= OnResourceBtnClicked;
            base.Dispose(disposing);
        }

        private void OnResourceBtnClicked()
        {
            // The call is null-conditional, so a click with no subscribers does nothing.
            ResourceItemClicked?.Invoke(_id);
        }

        /// <summary>
        /// shelfPosition is zero-based. A plain item at index 0 gets plate 1 and index 4 gets plate
        /// 5. Index 5 would give 6, which ChangeStates treats like plate 3.
        /// </summary>
        internal void SetData(int shelfPosition, int totalItems, int id, bool isSpecial)
        {
            _id = id;

            if (!isSpecial)
            {
                _positionOnShelf = shelfPosition + 1;
            }
            else
            {
                // Special items take their plate from the table by total count and index. With
                // totalItems 3 and shelfPosition 0 the plate is 2; with shelfPosition 2 it is 4.
                // totalItems must be 1 to 5 and shelfPosition must be below totalItems, or the
                // lookup throws.
                _positionOnShelf = _specialPlateSetups[totalItems][shelfPosition];
            }
        }
        /// <summary>
        /// Must run after SetData, because the plate branch reads _positionOnShelf. The isSpecial
        /// flag here only picks the plate art; the position itself came from the isSpecial flag
        /// given to SetData.
        /// </summary>
        internal void ChangeStates(int available, int rarity, bool isLocked, bool isSpecial)
        {
            // A locked item shows no number instead of its count. Otherwise available is written
            // as plain digits, so 0 shows as "0".
            _resourceQuantity1.TextLineRenderer.Text = isLocked ? string.Empty : available.ToString();
            
            // The resource image is switched to disabled for locked items and to enabled
            // otherwise.
            if (isLocked) ImageResourceStates_Disabled(); else ImageResourceStates_Enabled();

            // Each position sets three things in turn. First the image's plate state, then the
            // plate art, where special items use plates 6 to 10 in place of 1 to 5, then the
            // matching plate type node is enabled or disabled. For a special item at position 2,
            // the image gets plate2, the plate states get plate7, and plateType2 is switched.
            switch (_positionOnShelf)
            {
                case 1:
                    ResourceImageStates_Plate1();
                    if (isSpecial) PlateStates_Plate6(); else PlateStates_Plate1();
                    if (isLocked) PlateType1_Disabled(); else PlateType1_Enabled();
                    break;
                case 2:
                    ResourceImageStates_Plate2();
                    if (isSpecial) PlateStates_Plate7(); else PlateStates_Plate2();
                    if (isLocked) PlateType2_Disabled(); else PlateType2_Enabled();
                    break;
                case 3:
                // Any value outside 1 to 5, including 0 before SetData, lands here and is shown as
                // plate 3.
                default:
                    ResourceImageStates_Plate3();
                    if (isSpecial) PlateStates_Plate8(); else PlateStates_Plate3();
                    if (isLocked) PlateType3_Disabled(); else PlateType3_Enabled();
                    break;
                case 4:
                    ResourceImageStates_Plate4();
                    if (isSpecial) PlateStates_Plate9(); else PlateStates_Plate4();
                    if (isLocked) PlateType4_Disabled(); else PlateType4_Enabled();
                    break;
                case 5:
                    ResourceImageStates_Plate5();
                    if (isSpecial) PlateStates_Plate10(); else PlateStates_Plate5();
                    if (isLocked) PlateType5_Disabled(); else PlateType5_Enabled();
                    break;
            }
            // Rarities 1 to 5 each pick their own badge. Any other value, such as 0 or 6, shows
            // rarity 1.
            switch (rarity)
            {
                case 1:
                    ResourceItemRarity_1();
                    break;
                case 2:
                    ResourceItemRarity_2();
                    break;
                case 3:
                    ResourceItemRarity_3();
                    break;
                case 4:
                    ResourceItemRarity_4();
                    break;
                case 5:
                    ResourceItemRarity_5();
                    break;
                default:
                    ResourceItemRarity_1();
                    break;

            }
        }

        /// <summary>
        /// Position and animation run in opposite order: plate 1 plays anim5 and plate 5 plays
        /// anim1. The returned task comes from posting the event with the token, so callers can
        /// await it or cancel it. Positions outside 1 to 5 get an already completed task and no
        /// animation.
        /// </summary>
        internal Task ShakeResourceItemAsync(CancellationToken disposeToken)
        {
            switch (_positionOnShelf)
            {
                case 1:
                    return _storageItemStates.PostStateMachineEventAsync("anim5", disposeToken);

                case 2:
                    return _storageItemStates.PostStateMachineEventAsync("anim4", disposeToken);

                case 3:
                    return _storageItemStates.PostStateMachineEventAsync("anim3", disposeToken);

                case 4:
                    return _storageItemStates.PostStateMachineEventAsync("anim2", disposeToken);

                case 5:
                    return _storageItemStates.PostStateMachineEventAsync("anim1", disposeToken);
                default:
                    return Task.CompletedTask;
            }
        }

        /// <summary>
        /// Event names for this control's state machines. The methods below send matching literals,
        /// so these constants only mirror them.
        /// </summary>
        public static class States
        {
            public const string Anim1 = "anim1";
            public const string Anim2 = "anim2";
            public const string Anim3 = "anim3";
            public const string Anim4 = "anim4";
            public const string Anim5 = "anim5";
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
            public const string Enabled = "enabled";
            public const string Disabled = "disabled";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Found = "found";
            public const string NotFound = "notFound";
            public const string N1 = "1";
            public const string N2 = "2";
            public const string N3 = "3";
            public const string N4 = "4";
            public const string N5 = "5";
            public const string Up = "up";
        }

        /// <summary>
        /// Each method from here on sends one fixed event to the state machine of one node.
        /// ChangeStates combines the plate, plate type, image and rarity ones by position.
        /// </summary>
        public void StorageItemStates_Anim1()
        {
            _storageItemStates.StateMachine.SendEvent("anim1");
        }

        public void StorageItemStates_Anim2()
        {
            _storageItemStates.StateMachine.SendEvent("anim2");
        }

        public void StorageItemStates_Anim3()
        {
            _storageItemStates.StateMachine.SendEvent("anim3");
        }

        public void StorageItemStates_Anim4()
        {
            _storageItemStates.StateMachine.SendEvent("anim4");
        }

        public void StorageItemStates_Anim5()
        {
            _storageItemStates.StateMachine.SendEvent("anim5");
        }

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

        public void PlateType1_Enabled()
        {
            _plateType1.StateMachine.SendEvent("enabled");
        }

        public void PlateType1_Disabled()
        {
            _plateType1.StateMachine.SendEvent("disabled");
        }

        public void PlateType2_Enabled()
        {
            _plateType2.StateMachine.SendEvent("enabled");
        }

        public void PlateType2_Disabled()
        {
            _plateType2.StateMachine.SendEvent("disabled");
        }

        public void PlateType3_Enabled()
        {
            _plateType3.StateMachine.SendEvent("enabled");
        }

        public void PlateType3_Disabled()
        {
            _plateType3.StateMachine.SendEvent("disabled");
        }

        public void PlateType4_Enabled()
        {
            _plateType4.StateMachine.SendEvent("enabled");
        }

        public void PlateType4_Disabled()
        {
            _plateType4.StateMachine.SendEvent("disabled");
        }

        public void PlateType5_Enabled()
        {
            _plateType5.StateMachine.SendEvent("enabled");
        }

        public void PlateType5_Disabled()
        {
            _plateType5.StateMachine.SendEvent("disabled");
        }

        /// <summary>
        /// ChangeStates never sets the special ribbon; outside code shows or hides it through these
        /// two methods.
        /// </summary>
        public void SpecialRibbon_Show()
        {
            _specialRibbon.StateMachine.SendEvent("show");
        }

        public void SpecialRibbon_Hide()
        {
            _specialRibbon.StateMachine.SendEvent("hide");
        }

        public void ImageResourceStates_Enabled()
        {
            _imageResourceStates.StateMachine.SendEvent("enabled");
        }

        public void ImageResourceStates_Disabled()
        {
            _imageResourceStates.StateMachine.SendEvent("disabled");
        }

        /// <summary>
        /// Like the ribbon, the found or notFound image state is set only by outside code calling
        /// these methods.
        /// </summary>
        public void ImageFoundStates_Found()
        {
            _imageFoundStates.StateMachine.SendEvent("found");
        }

        public void ImageFoundStates_NotFound()
        {
            _imageFoundStates.StateMachine.SendEvent("notFound");
        }

        public void ResourceImageStates_Plate1()
        {
            _resourceImageStates.StateMachine.SendEvent("plate1");
        }

        public void ResourceImageStates_Plate2()
        {
            _resourceImageStates.StateMachine.SendEvent("plate2");
        }

        public void ResourceImageStates_Plate3()
        {
            _resourceImageStates.StateMachine.SendEvent("plate3");
        }

        public void ResourceImageStates_Plate4()
        {
            _resourceImageStates.StateMachine.SendEvent("plate4");
        }

        public void ResourceImageStates_Plate5()
        {
            _resourceImageStates.StateMachine.SendEvent("plate5");
        }

        public void ResourceImageStates_Plate6()
        {
            _resourceImageStates.StateMachine.SendEvent("plate6");
        }

        public void ResourceImageStates_Plate7()
        {
            _resourceImageStates.StateMachine.SendEvent("plate7");
        }

        /// <summary>
        /// The rarity events are the digit strings "1" to "5", the same events the rarity switch in
        /// ChangeStates sends.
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

        public void ResourceBtn_Up()
        {
            _resourceBtn.StateMachine.SendEvent("up");
        }

        protected override void InitializeComponents()
        {
            // The lookups follow the node tree. storageItemStates is found from the scene root,
            // and the plate and image nodes inside it. The plate types and ribbon sit inside
            // plateStates. The image chain runs from imageResourceStates through imageFoundStates
            // and resourceImageStates to imageResourceContainer. Each parent must be found before
            // its children.
            _storageItemStates = _sceneObject.FindById<ControlNode>("storageItemStates");
            _plateStates = _storageItemStates.FindById<ControlNode>("plateStates");
            _imageResourceStates = _storageItemStates.FindById<ControlNode>("imageResourceStates");
            _resourceItemRarity = _storageItemStates.FindById<ControlNode>("resourceItemRarity");
            _resourceQuantity1 = _storageItemStates.FindById<BitmapTextNode>("resourceQuantity1");
            _resourceBtn = _storageItemStates.FindById<ButtonNode>("resourceBtn");
            _plateType1 = _plateStates.FindById<ControlNode>("plateType1");
            _plateType2 = _plateStates.FindById<ControlNode>("plateType2");
            _plateType3 = _plateStates.FindById<ControlNode>("plateType3");
            _plateType4 = _plateStates.FindById<ControlNode>("plateType4");
            _plateType5 = _plateStates.FindById<ControlNode>("plateType5");
            _specialRibbon = _plateStates.FindById<ControlNode>("specialRibbon");
            _imageFoundStates = _imageResourceStates.FindById<ControlNode>("imageFoundStates");
            _resourceImageStates = _imageFoundStates.FindById<ControlNode>("resourceImageStates");
            _imageResourceContainer = _resourceImageStates.FindById<ContainerNode>("imageResourceContainer");
            base.InitializeComponents();
        }
    }
}
