/*
 * Holds up to seven footer sound players and plays them on request. Create builds a model from a
 * scene by looking up nodes with fixed ids, while FooterSoundModelFactory builds one from
 * dynamically loaded sounds through the same constructor. Every play method does nothing when its
 * player is null, so a model with missing sounds still works. Each method stops its player before
 * playing it, so a sound still running from an earlier trigger starts again.
 */
using TelmeRia.Core.Sounds;
using Monosyne.Scene.V3;

namespace TelmeRia.Shared.Slot.Footer.Sounds
{
    public class FooterSoundModel
    {
        private readonly SoundPlayerNode _increase;
        private readonly SoundPlayerNode _decrease;
        private readonly SoundPlayerNode _spin;
        private readonly SoundPlayerNode _stop;
        private readonly SoundPlayerNode _paytable;
        private readonly SoundPlayerNode _startFreeSpins;
        private readonly SoundPlayerNode _autoSpinsMenu;

        /// <summary>
        /// Any argument may be null, and the matching play method then does nothing.
        /// </summary>
        public FooterSoundModel(SoundPlayerNode increase, SoundPlayerNode decrease, SoundPlayerNode spin, 
            SoundPlayerNode stop, SoundPlayerNode paytable, SoundPlayerNode startFreeSpins, SoundPlayerNode autoSpinsMenu)
        {
            _increase = increase;
            _decrease = decrease;
            _spin = spin;
            _stop = stop;
            _paytable = paytable;
            _startFreeSpins = startFreeSpins;
            _autoSpinsMenu = autoSpinsMenu;
        }

        /// <summary>
        /// The stop_click node is looked up before spin_click, but the two are passed in the
        /// constructor's spin-then-stop order.
        /// </summary>
        public static FooterSoundModel Create(ContainerNode scene)
        {
            var increase = scene.FindById<AbstractNode>("increase").ExtractSound();
            var decrease = scene.FindById<AbstractNode>("decrease").ExtractSound();
            var stop = scene.FindById<AbstractNode>("stop_click").ExtractSound();
            var spin = scene.FindById<AbstractNode>("spin_click").ExtractSound();
            var paytable = scene.FindById<AbstractNode>("paytable_back_to_game").ExtractSound();
            var freeSpins = scene.FindById<AbstractNode>("free_spins_close").ExtractSound();
            var autoSpinsMenu = scene.FindById<AbstractNode>("auto_spins_menu").ExtractSound();
            // The free_spins_close node feeds the startFreeSpins player.
            return new FooterSoundModel(increase, decrease, spin, stop, paytable, freeSpins, autoSpinsMenu);
        }

        public void Increase()
        {
            if (_increase == null)
            {
                return;
            }

            _increase.Stop();
            _increase.Play();
        }

        public void Decrease()
        {
            if (_decrease == null)
            {
                return;
            }

            _decrease.Stop();
            _decrease.Play();
        }

        public void AutoSpinsMenu()
        {
            if (_autoSpinsMenu == null)
            {
                return;
            }

            _autoSpinsMenu.Stop();
            _autoSpinsMenu.Play();
        }

        public void Spin()
        {
            if (_spin == null)
            {
                return;
            }

            _spin.Stop();
            _spin.Play();
        }

        public void Stop()
        {
            if (_stop == null)
            {
                return;
            }

            _stop.Stop();
            _stop.Play();
        }

        public void Paytable()
        {
            if (_paytable == null)
            {
                return;
            }

            _paytable.Stop();
            _paytable.Play();
        }

        public void StartFreeSpins()
        {
            if (_startFreeSpins == null)
            {
                return;
            }

            _startFreeSpins.Stop();
            _startFreeSpins.Play();
        }
    }
}
