namespace Slots.Common.TelraniaSocialNetwork {
    public static class AllowedPsnErrorCodes {
        public static readonly long[] KnownErrors = {
            111 /*Timeout*/, -1 /* Cancelled */, 
            -121 /*SessionInvalid*/, -123 /*FB_NO_EMAIL_ACCESS*/, -124 /*InvalidUserInput*/, -125 /*GoogleToken*/,
            -126 /*AppleToken*/, -127 /*EmailToken*/, -128 /*CHINA_NO_PHONE_RIGHTS*/, -129 /*CANNOT_INIT_FB_SDK*/,
            -131 /*ANDROID_GOOGLE_LOGIN_ERROR_MAYBE_PLAYSERVICE*/, -132 /*ANDROID_FB_LOGIN_UNAVAILABLE*/,
            1104 /*Already logged in*/, 500 /*Server error*/, 404 /*Not found (if request to custom login server)*/
        };
    }
}
