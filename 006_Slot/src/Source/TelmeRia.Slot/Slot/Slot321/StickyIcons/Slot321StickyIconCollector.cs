/*
 * Animates one sticky icon flying from a reel cell to a target node. Create makes the icon and
 * adds it to a holder container. Setup places it at the cell's reel position, shows either a
 * jackpot state or the price, and switches it to the falling look. CollectAsync then plays a
 * sound, moves the icon to the target and resets it. The holder and the sound are looked up lazily
 * by configured ids on first use, and Setup and CollectAsync assume that Create produced an icon.
 */
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot321.Config;
using TelmeRia.Slot.Slot.Slot321.StickyIcons.Icons;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Scene.V3;
using Monosyne.Utils.Tweeners;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot321.StickyIcons
{
    internal class Slot321StickyIconCollector : IDisposable
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly JackpotIconsProvider _jackpotIconsProvider;
        private readonly IRhombusReelEngine _reelEngine;
        private readonly IFramePulse _framePulse;
        private readonly Slot321MainConfig _mainConfig;

        private readonly Lazy<ContainerNode> _container;
        private readonly Lazy<SoundPlayerNode> _fallingSound;

        /// <summary>
        /// Null until Create runs. It stays null if the factory returned none, in which case
        /// Dispose does nothing.
        /// </summary>
        private Slot321StickyIcon _icon;

        public Slot321StickyIconCollector(ISlotUiControlFactory controlFactory,
            JackpotIconsProvider jackpotIconsProvider,
            ISlotSceneProvider slotSceneProvider,
            IRhombusReelEngine reelEngine,
            IFramePulse framePulse,
            Slot321MainConfig mainConfig)
        {
            _controlFactory = controlFactory;
            _jackpotIconsProvider = jackpotIconsProvider;
            _reelEngine = reelEngine;
            _framePulse = framePulse;
            _mainConfig = mainConfig;

            _container = new Lazy<ContainerNode>(() => slotSceneProvider.SlotScene.FindById<ContainerNode>(_mainConfig.StickyConfig.Holder));
            _fallingSound = new Lazy<SoundPlayerNode>(() => slotSceneProvider.SoundScene.FindById<AbstractNode>(_mainConfig.StickyConfig.CollectSound).GetSound());
        }
        
        public void Create()
        {
            _icon = _controlFactory.CreateAndInitialize<Slot321StickyIcon>();
            if (_icon is null)
                return;

            _container.Value.AddChild(_icon.Node);
        }

        public void Setup(Point position, int drawableIndex, long price)
        {
            _icon.CurrentPosition = position;
            _icon.Node.TransformModel.Position = GetIconPosition(position);
            _icon.DrawOrder = 999;

            // Jackpot drawable indexes get a state named after their jackpot in lower case, so a
            // name whose ToString is "Major" posts "major". Other indexes show the price instead,
            // which means a jackpot icon's text is left unchanged.
            if (_mainConfig.SlotConfig.JackpotIcons.Contains(drawableIndex))
            {
                var jackpotId = _jackpotIconsProvider.GetJackpotId(drawableIndex);
                // The jackpot id from the provider indexes JackpotIndexNames directly, so it must
                // be in that collection's range.
                var stateName = _mainConfig.SlotConfig.JackpotIndexNames[jackpotId].ToString().ToLower();
                _icon.ToJackpotState(stateName);
            }
            else
            {
                _icon.SetPrice(price);
            }

            // Posts "transition_fall" only after the jackpot state or price has been applied.
            _icon.ToCollect();
        }

        public Task CollectAsync(AbstractNode target, CancellationToken token)
        {
            // The move lasts 500 ms, with a quadratic ease-in on time and linear interpolation of
            // position.
            var seriesAction = new SeriesAction(new AbstractIntervalAction[]
            {
                new PlaySoundAction(_fallingSound.Value),
                new MoveToObject(_icon.Node, target)
                {
                    DurationInMilliseconds = 500f
                }.WithInterpolateFunction(Vector2D.LinearInterpolation)
                 .WithTimeFunction(Quad.EaseInOnUnitIntervalDelegate)
            });

            // The sequence lists the sound-and-move step, then a reset to default that clears the
            // price and jackpot state, then stopping the falling sound.
            var sequenceAction = new SequenceInterval(seriesAction, new FuncIntervalAction(() => _icon.ResetToDefault(), true), new StopSoundAction(_fallingSound.Value));
            return _framePulse.StartActionSafeAsync(sequenceAction, token).WithCancellation(token);
        }

        private Vector2D GetIconPosition(Point target)
        {
            // Converts a grid cell into the reel engine's position for an icon at that cell.
            return _reelEngine.GetIconPositionOnReels(target);
        }

        public void Dispose()
        {
            if (_icon is null)
                return;

            // Detaches the node asynchronously, then disposes the icon.
            _container.Value.RemoveChild(_icon.Node, ComponentRemoveMode.Asynchronous);
            _icon.Dispose();
        }
    }
}
