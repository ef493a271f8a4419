/*
 * Plays the fake reel animation for the current combination and puts the real icons back
 * afterwards. ShowFakeReelsAsync creates a fake reel control, adds it to the holder, hides the
 * reel icons and runs the animation on the frame pulse. In its finally block it writes the
 * combination's reel set onto the reels and removes the control. The fake reel control shows a
 * combination by posting "fr_" plus the id, so combination 3 posts "fr_3".
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot369.Features.Bonus.Respin.Icons;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Character;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot369.Features.Bonus.FakeReel
{
    public class Slot369FakeReelController
    {
        private Slot290PositionedItemSceneHolder _holder;
        private ISlotUiControlFactory _controlFactory;
        private BarnBonus.Data.Slot369FakeReelDataProvider _dataProvider;
        private Respin.Icons.Slot369ReSpinReelsIconsController _iconsController;

        private readonly Slot369CharcaterController _charcaterController;
        private readonly IFramePulse _framePulse;

        public Slot369FakeReelController(
            Slot290PositionedItemSceneHolder holder,
            ISlotUiControlFactory controlFactory,
            BarnBonus.Data.Slot369FakeReelDataProvider dataProvider,
            Slot369ReSpinReelsIconsController iconsController,
            Slot369CharcaterController charcaterController,
            IFramePulse framePulse)
        {
            _holder = holder;
            _controlFactory = controlFactory;
            _dataProvider = dataProvider;
            _iconsController = iconsController;
            _charcaterController = charcaterController;
            _framePulse = framePulse;
        }

        public async Task ShowFakeReelsAsync(CancellationToken token)
        {
            // Read once here for the animation. ReplaceAllIcons later reads the combination from
            // the same provider on its own.
            int id = _dataProvider.GetCombination();

            Slot369FakeReelUiControl control = await GetFakeReelsControlAsync(token);
            _holder.AddItem(control);
            _iconsController.HideAllIcons();

            // Two branches run in parallel. One waits 10250 and then starts the fox's free-spins
            // anticipation. The other starts the combination at once and then waits 14000, so the
            // anticipation fires while the combination branch is still running.
            ParallelInterval animationAction = new ParallelInterval(
                new SeriesAction(
                    new DelayAction(10250),
                    new FuncIntervalAction(() => _charcaterController.AnticipateFreeSpins(), true)),
                new SeriesAction(
                    new FuncIntervalAction(() => control.PlayCombination(id), true),
                    new DelayAction(14000)));

            try
            {
                await _framePulse.StartActionAsync(animationAction, token).WithCancellation(token);
            }
            finally
            {
                _iconsController.ReplaceAllIcons();
                _holder.RemoveItem(control);
            }
        }

        private Task<Slot369FakeReelUiControl> GetFakeReelsControlAsync(CancellationToken token)
        {
            return _controlFactory.CreateAndInitializeAsync<Slot369FakeReelUiControl>(token);
        }
    }

    [SlotResource("game369/slot/heftyhen/fakereel_animation/scene.object")]
    public class Slot369FakeReelUiControl : Slots.Common.Screen.UiControl
    {
        public Slot369FakeReelUiControl(Monosyne.Scene.V3.AbstractNode rootNode) : base(rootNode)
        {
        }

        public void PlayCombination(int id)
        {
            _sceneObject.PostStateMachineEvent("fr_" + id);
        }
    }
}
