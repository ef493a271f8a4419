/*
 * Collects string constants for per-machine jackpot names, each spelled exactly like its
 * constant's name, so a value equals what nameof on that constant yields. One machine number can
 * carry more than one tier: 340 has Mega and Super, 379 and 423 have Maxi and Mega, 400 has Mega
 * and BigMeow, and 450 has Major, Grand and Mega.
 */
namespace Slots.Common.Machines.SocialJackpot
{
    /// <summary>
    /// Holds only const members. Although the class is not static and can be instantiated, an
    /// instance has no state of its own.
    /// </summary>
    public class SocialJackpotConstants
    {
        /// <summary>
        /// Const strings are inlined at compile time into the code that uses them. Changing a value
        /// here therefore requires recompiling callers in other assemblies, or they keep the old
        /// text.
        /// </summary>
        public const string Slot305MegaJackpot = "Slot305MegaJackpot";
        public const string Slot317MegaJackpot = "Slot317MegaJackpot";
        public const string Slot330MegaJackpot = "Slot330MegaJackpot";
        public const string Slot336MegaJackpot = "Slot336MegaJackpot";
        public const string Slot339MegaJackpot = "Slot339MegaJackpot";
        public const string Slot340MegaJackpot = "Slot340MegaJackpot";
        /// <summary>
        /// Machine 340's two tiers also appear in SocialJackpotInstanceIds, as Slot340MegaJackpotId
        /// and Slot340SuperJackpotId.
        /// </summary>
        public const string Slot340SuperJackpot = "Slot340SuperJackpot";
        public const string Slot343SuperJackpot = "Slot343SuperJackpot";
        public const string Slot348MegaJackpot = "Slot348MegaJackpot";
        public const string Slot349MegaJackpot = "Slot349MegaJackpot";
        
        /// <summary>
        /// Blank lines split the list into groups, but the grouping has no effect in code, since
        /// every member is an independent const.
        /// </summary>
        public const string Slot354MegaJackpot = "Slot354MegaJackpot";
        public const string Slot356MegaJackpot = "Slot356MegaJackpot";
        public const string Slot360MegaJackpot = "Slot360MegaJackpot";
        public const string Slot361MegaJackpot = "Slot361MegaJackpot";
        public const string Slot363MegaJackpot = "Slot363MegaJackpot";
        public const string Slot364MegaJackpot = "Slot364MegaJackpot";
        public const string Slot366MegaJackpot = "Slot366MegaJackpot";
        public const string Slot367MegaJackpot = "Slot367MegaJackpot";
        public const string Slot369MegaJackpot = "Slot369MegaJackpot";
        public const string Slot370MegaJackpot = "Slot370MegaJackpot";
        public const string Slot371MegaJackpot = "Slot371MegaJackpot";
        public const string Slot372SuperJackpot = "Slot372SuperJackpot";
        public const string Slot373MegaJackpot = "Slot373MegaJackpot";
        public const string Slot374MegaJackpot = "Slot374MegaJackpot";
        public const string Slot375MegaJackpot = "Slot375MegaJackpot";
        public const string Slot376MegaJackpot = "Slot376MegaJackpot";
        public const string Slot377MegaJackpot = "Slot377MegaJackpot";
        /// <summary>
        /// Two tiers of the same machine sit side by side here. Their values differ only in the
        /// tier word, so a string comparison still tells them apart.
        /// </summary>
        public const string Slot379MaxiJackpot = "Slot379MaxiJackpot";
        public const string Slot379MegaJackpot = "Slot379MegaJackpot";
        public const string Slot381MegaJackpot = "Slot381MegaJackpot";
        public const string Slot382MegaJackpot = "Slot382MegaJackpot";
        public const string Slot383MegaJackpot = "Slot383MegaJackpot";
        public const string Slot384MegaJackpot = "Slot384MegaJackpot";
        public const string Slot385MegaJackpot = "Slot385MegaJackpot";
        public const string Slot386MegaJackpot = "Slot386MegaJackpot";
        public const string Slot387MegaJackpot = "Slot387MegaJackpot";
        public const string Slot388MegaJackpot = "Slot388MegaJackpot";
        public const string Slot390MegaJackpot = "Slot390MegaJackpot";
        public const string Slot393MegaJackpot = "Slot393MegaJackpot";
        public const string Slot394MegaJackpot = "Slot394MegaJackpot";
        public const string Slot395MegaJackpot = "Slot395MegaJackpot";
        public const string Slot397MegaJackpot = "Slot397MegaJackpot";
        public const string Slot399MegaJackpot = "Slot399MegaJackpot";
        public const string Slot400MegaJackpot = "Slot400MegaJackpot";
        /// <summary>
        /// Tier words are not limited to Mega, Super or Maxi. This entry and the next use their own
        /// words, which must be matched letter for letter, including case.
        /// </summary>
        public const string Slot400BigMeowJackpot = "Slot400BigMeowJackpot";
        public const string Slot401ItsABearJackpot = "Slot401ItsABearJackpot";
        public const string Slot402MegaJackpot = "Slot402MegaJackpot";
        public const string Slot403MegaJackpot = "Slot403MegaJackpot";

        public const string Slot404MegaJackpot = "Slot404MegaJackpot";
        public const string Slot405MegaJackpot = "Slot405MegaJackpot";
        public const string Slot408MegaJackpot = "Slot408MegaJackpot";
        public const string Slot409MegaJackpot = "Slot409MegaJackpot";
        public const string Slot411MegaJackpot = "Slot411MegaJackpot";
        public const string Slot414MegaJackpot = "Slot414MegaJackpot";
        public const string Slot418MegaJackpot = "Slot418MegaJackpot";
        public const string Slot420MegaJackpot = "Slot420MegaJackpot";
        public const string Slot421MegaJackpot = "Slot421MegaJackpot";
        public const string Slot423MaxiJackpot = "Slot423MaxiJackpot";
        public const string Slot423MegaJackpot = "Slot423MegaJackpot";
        public const string Slot424MegaJackpot = "Slot424MegaJackpot";
        public const string Slot425MegaJackpot = "Slot425MegaJackpot";
        public const string Slot426MegaJackpot = "Slot426MegaJackpot";

        public const string Slot430MegaJackpot = "Slot430MegaJackpot";

        public const string Slot437MegaJackpot = "Slot437MegaJackpot";

        
        /// <summary>
        /// The list is not sorted by machine number: this four-digit entry sits between 437 and
        /// 441. Look up an entry by name rather than by position.
        /// </summary>
        public const string Slot1003MegaJackpot = "Slot1003MegaJackpot";
        public const string Slot441MegaJackpot = "Slot441MegaJackpot";
        /// <summary>
        /// Three tiers share machine 450, each with its own constant. Adding a tier means adding a
        /// separate constant rather than reusing one.
        /// </summary>
        public const string Slot450MajorJackpot = "Slot450MajorJackpot";
        public const string Slot450GrandJackpot = "Slot450GrandJackpot";
        public const string Slot450MegaJackpot = "Slot450MegaJackpot";

        public const string Slot452MegaJackpot = "Slot452MegaJackpot";

        public const string Slot455MegaJackpot = "Slot455MegaJackpot";
        public const string Slot459MegaJackpot = "Slot459MegaJackpot";
    }
}
