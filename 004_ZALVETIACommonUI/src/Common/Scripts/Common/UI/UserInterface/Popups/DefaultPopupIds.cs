/*
 * Collects string ids for nodes, states, buttons and sounds, grouped by theme. Every member is
 * const, so each value is copied into calling assemblies at build time, and a change here reaches
 * them only after they are rebuilt. Members ending in Pattern hold a {0} placeholder for
 * string.Format.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups
{
    /// <summary>
    /// Гарантирует общего строкового идентификатора для PopupUiControlGroup.
    /// Может не соответствовать определенному layerNode.Id на сцене.
    /// </summary>
    public static class DefaultPopupIds
    {
        public const string Default             = "default";
        public const string Static              = "static";
        public const string Active              = "active";
        public const string Inactive              = "inactive";
        public const string Empty               = "empty";
        public const string Start               = "start";
        public const string Stop                = "stop";
        public const string Play                = "play";
        public const string Show                = "show";
        public const string Anim                = "anim";
        public const string Hide                = "hide";
        public const string Dim                 = "dim";
        public const string Dimmed              = "dimmed";
        public const string Win                 = "win";
        public const string Lose                = "lose";
        /// <summary>
        /// Zero is the one-character string "0", not a number, so it is compared against ids as
        /// text.
        /// </summary>
        public const string Zero                = "0";

        public const string Page                = "page";
        public const string Pages               = "pages";     // Не трогать! На ассетах страниц прохода используется этот нэйм, а не множественное Page_{0}
        /// <summary>
        /// This pattern has no separator: string.Format(PagePattern, 2) gives "page2", while
        /// PrizePattern with 2 gives "prize_2".
        /// </summary>
        public const string PagePattern         = "page{0}";

        public const string Prize               = "prize";
        public const string PrizeMin            = "prize_min";
        public const string PrizeMax            = "prize_max";
        public const string PrizePattern        = "prize_{0}";
        public const string TitlePattern        = "title_{0}";

        public const string Down                = "down";
        public const string Press               = "press";
        public const string Click               = "click";

        public const string TextField           = "text";
        
        public const string Idle                = "idle";

        /// <summary>
        /// FlySound, FlyHolder and FlyTarget are the "fly" id plus an underscore suffix.
        /// </summary>
        public const string Fly                 = "fly";
        public const string FlySound             = "fly_sound";
        public const string FlyHolder            = "fly_holder";
        public const string FlyTarget            = "fly_target";

        public const string On                  = "on";
        public const string Off                 = "off";

        /// <summary>
        /// The state values are the short forms "up" and "dis", so the member names do not spell
        /// out the strings they hold.
        /// </summary>
        public const string EnableStateId       = "up";
        public const string DisableStateId      = "dis";

        public const string Multiplier          = "multiplier";
        public const string FreeSpin            = "freespin";
        /// <summary>
        /// FreeSpin and FreeSpins differ only by a trailing s, and FreeSpinSuper holds the plural
        /// "freespins_super", so a member name does not predict its string.
        /// </summary>
        public const string FreeSpins           = "freespins";
        public const string FreeSpinsAdd        = "freespins_add";
        public const string FreeSpinText        = "freespin_text";
        public const string FreeSpinSuper       = "freespins_super";
        /// <summary>
        /// FreeSpinsAnimation holds "start_fs", whose wording does not follow its member name.
        /// </summary>
        public const string FreeSpinsAnimation  = "start_fs";

        public const string StartButton         = "start_button";
        public const string SkipButton          = "skip_button";

        public const string BackButton          = "back_button";
        public const string NextButton          = "next_button";
        public const string BackToGameButton    = "backtogame_button"; // Should be used when player got free spins while playing round freespins.

        
        /// <summary>
        /// Uses a "btn_" prefix, unlike the "_button" suffix of the button ids above it.
        /// </summary>
        public const string CloseBookButton     = "btn_close_book";
        public const string SpinCountText       = "spin_count_text";

        
        /// <summary>
        /// "total_win", "totalwin_text" and "total_win_text" are three distinct strings, so
        /// TotalWinText and TotalWinTextNode cannot stand in for each other.
        /// </summary>
        public const string TotalWinObject      = "total_win";
        public const string TotalWinText        = "totalwin_text";
        public const string TotalWinTextNode    = "total_win_text";

        // Не менять! Нейм используется на конфигах popup'а
        public const string WinTextField        = "win_text";
        /// <summary>
        /// MultiplierText and FormulaText end in "_text", while ScatterPayTextField and
        /// AverageBetText below end in "_txt".
        /// </summary>
        public const string MultiplierText      = "multiplier_text";
        public const string FormulaText         = "formula_text";
        public const string ScatterPay          = "scatter_pay";
        public const string ScatterPayTextField = "scatter_pay_txt";
        public const string AverageBetText      = "average_bet_txt";

        /// <summary>
        /// string.Format(SkinsPattern, 0) gives "skins_0".
        /// </summary>
        public const string Skins               = "skins";
        public const string SkinsPattern        = "skins_{0}";

        public const string Jackpot             = "jackpot";
        /// <summary>
        /// string.Format(JackpotPattern, 1) gives "jackpot_1"; Jackpot alone is the unindexed form.
        /// </summary>
        public const string JackpotPattern      = "jackpot_{0}";

        public const string Item                = "item";
        public const string ItemPattern         = "item_{0}";
        /// <summary>
        /// CoinsPattern has no plain "coins" id beside it, unlike Item and ItemPattern.
        /// </summary>
        public const string CoinsPattern        = "coins_{0}";

        // Не менять! Используется в разных бандлах, которые уже не получится все починить.
        public const string BgSounds            = "bg_sounds";

        public const string NoGemsPopup         = "no_gems_popup";
        public const string TutorialArrow       = "tutorial_arrow";

        public const string Wheel               = "wheel";
        public const string Indicator           = "indicator";
        public const string SectorAnimation     = "sectror_anim";
        public const string LinesAround         = "lines_around";

        /// <summary>
        /// ClickSound and WinSound put "sound" last, while the three constants below put it first,
        /// so neither order can be assumed for a new sound id.
        /// </summary>
        public const string ClickSound          = "click_sound";
        public const string WinSound            = "win_sound";                              // OpenPopup win sound.
        public const string BackgroundSound     = "sound_background";                       // SE background sound.
        public const string StartButtonSound    = "sound_btn_start";                        // Wheel start sound.
        public const string RotatingWheelSound  = "sound_wheel_spin_full";                  // Wheel rotating sound.
    }
}
