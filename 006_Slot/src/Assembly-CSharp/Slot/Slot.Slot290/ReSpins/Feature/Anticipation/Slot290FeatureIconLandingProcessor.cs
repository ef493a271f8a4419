/*
 * Creates feature icons and places them on the reel grid. LandIconAsync builds the control,
 * positions it and registers it in the holder, then plays a sound. It awaits the landing animation
 * and finally puts the icon into idle. LandIcon is the synchronous path: it skips the sound and
 * the animation and goes straight to idle.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using TelmeRia.Core;
using TelmeRia.Slot.Slot.Slot290.Utils.Sound;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.Anticipation
{
    public class Slot290FeatureIconLandingProcessor
    {
        private readonly IReelEngine _reelEngine;
        private readonly ISlot290SoundPlayer _soundPlayer;
        private readonly Slot290FeatureIconHolder _iconHolder;
        private readonly ISlotUiControlFactory _factory;

        public Slot290FeatureIconLandingProcessor(IReelEngine reelEngine, ISlot290SoundPlayer soundPlayer, Slot290FeatureIconHolder iconHolder, ISlotUiControlFactory factory)
        {
            _reelEngine = reelEngine;
            _soundPlayer = soundPlayer;
            _iconHolder = iconHolder;
            _factory = factory;
        }

        public async Task LandIconAsync(int reel, int line, CancellationToken token)
        {
            // The icon is registered in the holder before it animates, so IsExist already reports
            // it while the landing plays.
            Slot290FeatureIconUiControl icon = await _factory.CreateAndInitializeAsync<Slot290FeatureIconUiControl>(token);
            ConfigureIcon(reel, line, icon);
            // The sound starts with the landing animation rather than after it.
            _soundPlayer.PlaySound();
            await icon.LandAsync(token);
            icon.Idle();
        }

        public void LandIcon(int reel, int line)
        {
            Slot290FeatureIconUiControl icon = _factory.CreateAndInitialize<Slot290FeatureIconUiControl>();
            ConfigureIcon(reel, line, icon);
            icon.Idle();
        }

        private void ConfigureIcon(int reel, int line, Slot290FeatureIconUiControl icon)
        {
            Vector2D symbolSize = _reelEngine.ReelConfig.SymbolSize;
            icon.TransformModel.Position = new Vector2D(symbolSize.X * reel, symbolSize.Y * line);
            _iconHolder.AddIcon(icon, new Point(reel, line));
        }
    }
}
