/*
 * Client identifiers, each with a fixed numeric id and a Value label, covering iOS, Android
 * (Google and Amazon), Windows 10, PRAS, Select, VIP and web or PWA clients.
 */
namespace Slots.Common.DeviceInfo
{
    using Monosyne.Ext;

    public enum ClientType
    {
        /// <summary>
        /// The numbers are not in declaration order and have gaps, ranging from 8 to 333, so they
        /// are fixed ids rather than positions. Reordering members is harmless, but changing a
        /// number is not.
        /// </summary>
        [Value("CC-Apple-Iphone4")] iPhone = 42,

        [Value("CC-Apple-Iphone4-SA")]
        iPhoneStandalone = 52,

        /// <summary>
        /// The ONE labels put a space after CC, whereas the SA and FB labels use a hyphen, so any
        /// lookup by label needs the exact spacing shown.
        /// </summary>
        [Value("CC Apple-Iphone4-ONE")]
        iPhoneOne = 218,

        [Value("CC Apple-iOSId")] iPhoneAppleSignIn = 318,

        [Value("CC-Android-Google-SA")] AndroidGoogleStandalone = 54,

        [Value("CC-Android-Google")] AndroidGoogle = 44,

        [Value("CC Android-Google-ONE")]
        AndroidGoogleOne = 220,

        [Value("CC-Android-Amazon-SA")]
        AndroidAmazonStandalone = 53,

        [Value("CC-Android-Amazon")] AndroidAmazon = 43,

        [Value("CC Android-Amazon-ONE")]
        AndroidAmazonOne = 219,

        [Value("CC-Windows-10-SA")] Windows10Standalone = 148,

        [Value("CC-Windows-10-FB")] Windows10 = 149,

        [Value("CC Windows 10-ONE")]
        Windows10One = 221,

        [Value("CC-PRAS-SA")] PrasStandalone = 169,

        [Value("CC-PRAS-FB")] Pras = 168,

        /// <summary>
        /// This label is spelled out in full, unlike the short -SA and -FB labels at 169 and 168.
        /// </summary>
        [Value("CC PRAS (playtime reward App Store) ONE")]
        PrasOne = 222,

        [Value("CC-Select-SA")] SelectStandalone = 328,

        [Value("CC-Select-FB")] Select = 329,

        [Value("CC-Select-ONE")] SelectOne = 330,

        /// <summary>
        /// The VIP members use the suffixes FB and OC, and the OC member's label names the ONE
        /// variant.
        /// </summary>
        [Value("lantavexgamesvip.com - FB")] VIP_FB = 237,

        [Value("lantavexgamesvip.com - ONE")] VIP_OC = 239,

        [Value("CC PWA iOS - VIP.com FB")]
        WEB_PWA_IOS_VIP_FB = 291,

        [Value("CC PWA iOS - VIP.com One")]
        WEB_PWA_IOS_VIP_ONECONNECT = 292,

        [Value("CC PWA Android - VIP.com FB")]
        WEB_PWA_ANDROID_VIP_FB = 295,

        [Value("CC PWA Android - VIP.com One")]
        WEB_PWA_ANDROID_VIP_ONECONNECT = 296,

        /// <summary>
        /// WEB, at 8, has the smallest number in the enum.
        /// </summary>
        [Value("CC-FB-Web")] WEB = 8,

        [Value("lantavexgames.com - ONE")] WEB_ONECONNECT = 223,

        [Value("Lantavex.com-FB-Web")] WEB_FB = 126,

        [Value("Lantavex.com-Google-Web")]
        WEB_GOOGLE = 331,

        [Value("CC PWA Android - .com Google")]
        WEB_PWA_ANDROID_GOOGLE = 332,

        [Value("CC PWA iOS - .com Google")]
        WEB_PWA_IOS_GOOGLE = 333,

        [Value("CC PWA iOS - .com FB")] WEB_PWA_IOS_FB = 289,

        [Value("CC PWA iOS - .com One")]
        WEB_PWA_IOS_ONECONNECT = 290,

        [Value("CC PWA Android - .com FB")] WEB_PWA_ANDROID_FB = 293,

        [Value("CC PWA Android - .com One")]
        WEB_PWA_ANDROID_ONECONNECT = 294
    }
}
