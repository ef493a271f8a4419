/*
 * Labeled group that holds slot icon layout elements in a linear layout inside a container, with
 * the container's width kept equal to the total width of the icons. Inserting or removing an
 * element recalculates that element's bounds and then the container width. The label text is
 * written to both a static and an animated text node.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Components;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.SmartContent
{
    using ScrollArea;

    [DynamicSceneResource("LobbyCustomization/SlotIcon/SlotsGroup{Label}.object", AsyncStates.Sync)]
    [NotUniquePerMoment(10)]
    public class SlotsIconGroupUiControl : LayoutElementUiControl, IGroup
    {
        protected ControlNode _groupContainer;
        protected LinearLayoutGroupNode _slotIconGroup;
        protected BitmapTextNode _labelTextStatic;
        protected BitmapTextNode _labelTextAnim;
        /// <summary>
        /// Stores the upper-cased text last given to SetLabelText; it is null until that is called.
        /// </summary>
        public string Label { get; private set; }

        public SlotsIconGroupUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {

        }

        public void SetLabelText(string text)
        {
            // The label is upper-cased with invariant culture, so "Hot" becomes "HOT" on every
            // device; a null text throws here.
            text = text.ToUpperInvariant();
            _labelTextStatic.TextLineRenderer.Text = text;
            _labelTextAnim.TextLineRenderer.Text = text;
            Label = text;
        }

        /// <summary>
        /// The element's bounds are recalculated before the width sum, so its current width is
        /// counted.
        /// </summary>
        public void InsertLayoutElementAsChild(int index, LayoutElementUiControlBase layoutElement)
        {
            _slotIconGroup.InsertLayoutElementAsChild(index, layoutElement);
            layoutElement.CalculateBounds();
            RecalculateWidth();
        }

        public void RemoveLayoutElement(LayoutElementUiControlBase layoutElement)
        {
            // DetachFromParent removes the element from this layout, and its bounds are
            // recalculated afterwards.
            _slotIconGroup.RemoveChild(layoutElement, ComponentRemoveMode.DetachFromParent);
            layoutElement.CalculateBounds();
            RecalculateWidth();
        }

        private void RecalculateWidth()
        {
            // The width is the plain sum of the children's widths, with no spacing added; for
            // children 200, 200 and 150 wide it is 550, and an empty group is 0.
            _groupContainer.BoundingRect.Width = _slotIconGroup.Children.Sum(c => c.BoundingRect.Width);
        }

        public List<AbstractNode> GetChildren()
        {
            // Returns a new list, so changing it does not change the layout's children.
            return _slotIconGroup.Children.ToList();
        }

        protected override void InitializeComponents()
        {
            _groupContainer = _sceneObject.FindById<ControlNode>("groupContainer");
            // Both label nodes and the layout group are searched inside groupContainer, so that
            // lookup has to come first.
            _slotIconGroup = _groupContainer.FindById<LinearLayoutGroupNode>("slotIconGroup");
            _labelTextStatic = _groupContainer.FindById<BitmapTextNode>("labelTextStatic");
            _labelTextAnim = _groupContainer.FindById<BitmapTextNode>("labelTextAnim");
            base.InitializeComponents();
        }
    }
}
