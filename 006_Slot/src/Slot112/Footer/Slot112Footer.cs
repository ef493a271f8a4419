/*
 * Adds an alternate border mode to the footer. After the base setup, PostConstruction stores the
 * border background's starting color. It then starts building an indicator control in the
 * background; on the game thread, the indicator is attached to the border indicator and the info
 * text is detached. SetEpicStreakBorderMode switches the base scatter mode, changes the background
 * between red and the stored color, and shows or hides the indicator, so PostConstruction must
 * have run first.
 */
using TelmeRia.Slot.Footer;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources;
using Slots.Common.SlotUi.Footer;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot112.Footer
{
    internal class Slot112Footer : FooterWithTotalWinWithoutLines
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IDispatcher _dispatcher;

        private NinePatchNode _borderIndicatorBg;
        /// <summary>
        /// Yellow is only a fallback: PostConstruction replaces it with the nine-patch background's
        /// own color when that node exists.
        /// </summary>
        private Color _originalBgColor = Color.Yellow;

        private Slot112FooterIndicator _epicStreakIndicator;

        public Slot112Footer(bool autoSpinEnabled,
                             IEventAggregator eventAggregator,
                             IFaceliftFeatureChecker faceliftFeatureChecker,
                             ISlotUiControlFactory controlFactory,
                             IDispatcher dispatcher)
            : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
            _controlFactory = controlFactory;
            _dispatcher = dispatcher;
        }

        public override void PostConstruction(ISlotFooter scene)
        {
            base.PostConstruction(scene);

            // Takes the first nine-patch under the border indicator; if there is none, the color
            // changes below are skipped.
            _borderIndicatorBg = SlotFooter.BorderIndicator.FindByType<NinePatchNode>().FirstOrDefault();  
            
            if(_borderIndicatorBg != null)
                _originalBgColor = _borderIndicatorBg.TransformModel.Color;

            CreateEpicStreakIndicator();
        }

        /// <summary>
        /// This is async void, so PostConstruction returns before the indicator exists. The
        /// scene-graph edits are sent through the dispatcher's game thread instead of running
        /// wherever the factory await resumes.
        /// </summary>
        private async void CreateEpicStreakIndicator()
        {
            _epicStreakIndicator = await _controlFactory.CreateAndInitializeAsync<Slot112FooterIndicator>();

            await _dispatcher.ToGameThreadAsync(() =>
            {
                SlotFooter.BorderIndicator.AddChild(_epicStreakIndicator);
                (SlotFooter.InfoText.Parent as ContainerNode)?.RemoveChild(SlotFooter.InfoText, ComponentRemoveMode.Safe);
            });
        }

        public void SetEpicStreakBorderMode(bool enable)
        {
            // Runs the base scatter-mode switch first, then the background color, then the
            // indicator, all with the same flag.
            base.SetScatterMode(enable);
            SetEpicStreakBgColor(enable);
            SetIndicatorState(enable);
        }

        private void SetEpicStreakBgColor(bool enable)
        {
            if(_borderIndicatorBg != null)
            {
                // Disabling restores the color captured in PostConstruction, not a fixed color.
                _borderIndicatorBg.TransformModel.Color = enable ? Color.Red : _originalBgColor;
            }
        }

        private void SetIndicatorState(bool enable)
        {
            if(enable)
            {
                _epicStreakIndicator.Show();
            }
            else
            {
                _epicStreakIndicator.Hide();
            }
        }
    }
}
