/*
 * Keeps two pot values for the slot 287 respins and mirrors them on the slot scene's two pot text
 * nodes. It also hands out the stuck-icon sounds, either played at once or wrapped as
 * PlaySoundAction for action sequences. Initialize must run before any sound method, because it
 * fills all five sound fields from the sound scene. InitCounters zeroes both pots, UpdateCounters
 * sets them from a response and the bet, and the Increment methods add to them; each of these ends
 * in ShowCounters, so the text always follows the fields.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Scene;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot287.ReSpins
{
    /// <summary>
    /// The pots of slot 287's respins (the green pot: what the green emeralds collect; the black pot: what the black
    /// emeralds collect), shown on the slot scene's pot counters, and the sounds of the stuck icons (emeralds,
    /// price updates, the bank win, the respins end). Node and sound names are guesses from the slot's naming.
    /// </summary>
    internal class Slot287StickyIconController
    {
        private const string GreenPotTextName = "green_pot_txt";
        private const string BlackPotTextName = "black_pot_txt";

        private readonly ISlotSceneProvider _sceneProvider;
        private readonly Slot287IconsDataProvider _iconsProvider;
        private readonly Slot287BetProvider _betProvider;

        /// <summary>
        /// Written by InitCounters, UpdateCounters and the Increment methods; read only by
        /// ShowCounters.
        /// </summary>
        private long _greenPotWin;
        private long _blackPotWin;

        private SoundPlayerNode _greenEmeraldSound;
        private SoundPlayerNode _blackEmeraldSound;
        private SoundPlayerNode _priceUpdateSound;
        private SoundPlayerNode _bankWinSound;
        private SoundPlayerNode _respinEndSound;

        public Slot287StickyIconController(ISlotSceneProvider sceneProvider, Slot287IconsDataProvider iconsProvider,
            Slot287BetProvider betProvider)
        {
            _sceneProvider = sceneProvider;
            _iconsProvider = iconsProvider;
            _betProvider = betProvider;
        }

        public void Initialize()
        {
            var sounds = _sceneProvider.SoundScene;
            _greenEmeraldSound = sounds.FindSound("emerald_green");
            _blackEmeraldSound = sounds.FindSound("emerald_black");
            _priceUpdateSound = sounds.FindSound("price_update");
            _bankWinSound = sounds.FindSound("bank_win");
            _respinEndSound = sounds.FindSound("respin_end");
        }

        /// <summary>The pots start empty.</summary>
        public void InitCounters()
        {
            _greenPotWin = 0;
            _blackPotWin = 0;
            ShowCounters();
        }

        /// <summary>The pots as the response's stuck icons fill them.</summary>
        public void UpdateCounters(SpinResponse response)
        {
            // Replaces both pots rather than adding to them, so any earlier increments are dropped
            // and later increments build on these values. The bet is read at call time.
            var bet = _betProvider.GetBet();
            _greenPotWin = _iconsProvider.GetCopperPigWin(response, bet);
            _blackPotWin = _iconsProvider.GetRedPigWin(response, bet);
            ShowCounters();
        }

        public void IncrementGreenPotWin(long win)
        {
            _greenPotWin += win;
            ShowCounters();
        }

        public void IncrementBlackPotWin(long win)
        {
            _blackPotWin += win;
            ShowCounters();
        }

        public void PlayPriceUpdateSound()
        {
            _priceUpdateSound.PlaySound();
        }

        public void PlayEmeraldSound(bool isBlack)
        {
            (isBlack ? _blackEmeraldSound : _greenEmeraldSound).PlaySound();
        }

        /// <summary>
        /// Unlike PlayEmeraldSound, nothing plays until the returned action runs inside a sequence.
        /// </summary>
        public AbstractIntervalAction GetEmeraldSoundAction(bool isBlack)
        {
            return new PlaySoundAction(isBlack ? _blackEmeraldSound : _greenEmeraldSound);
        }

        public AbstractIntervalAction GetBankWinSoundAction()
        {
            return new PlaySoundAction(_bankWinSound);
        }

        public AbstractIntervalAction GetRespinEndSoundAction()
        {
            // Gives null whenever _respinEndSound is null, for example before Initialize has run,
            // so callers must allow a null action.
            return _respinEndSound == null ? null : new PlaySoundAction(_respinEndSound);
        }

        private void ShowCounters()
        {
            SetText(GreenPotTextName, _greenPotWin);
            SetText(BlackPotTextName, _blackPotWin);
        }

        private void SetText(string name, long value)
        {
            // A missing slot scene or text node is skipped without error, so counters can change
            // before the scene exists; the value is then shown only on the next ShowCounters.
            var text = _sceneProvider.SlotScene?.FindById<AbstractTextRendererNode>(name);
            if (text != null)
            {
                text.TextRenderer.Text = value.ToShortenedStringEx();
            }
        }
    }
}
