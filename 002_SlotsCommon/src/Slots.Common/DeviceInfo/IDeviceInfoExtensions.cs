/*
 * Extension methods that derive client and payment details from an ILantavexDeviceInfo. The
 * payment method comes from mapping both the standalone and the social-network client types
 * through one private table and requiring the two results to match. The client type is picked by
 * credential kind. Two predicates classify the platform, one for Windows desktop and one for local
 * asset storage.
 */
using System;
using Slots.Common.Authentication.Model;
using Slots.Common.Exceptions;

namespace Slots.Common.DeviceInfo
{
    public static class IDeviceInfoExtensions
    {
        public static PaymentMethod GetPaymentMethod(this ILantavexDeviceInfo deviceInfo)
        {
            // Both lookups run before the comparison, so an unsupported client type on either side
            // throws NotImplementedException before any mismatch check. Example: iPhoneStandalone
            // and iPhone both map to Apple, so Apple is returned. AndroidGoogleStandalone with
            // AndroidAmazon gives Android against AmazonAppStore and throws.
            var paymentMethodByStandaloneClientType = GetPaymentMethod(deviceInfo.StandaloneClientType);
            var paymentMethodBySnClientType = GetPaymentMethod(deviceInfo.SocialNetworkClientType);

            if (paymentMethodByStandaloneClientType != paymentMethodBySnClientType)
            {
                throw new AnalyticException("payment methods for SA and SN not equals", null);
            }
            return paymentMethodByStandaloneClientType;
        }

        public static bool IsW10Desktop(this ILantavexDeviceInfo deviceInfo)
        {
            // SystemArchitecture is read only when the platform is W10, because && short-circuits;
            // on W10 a null value throws. The comparison ignores case, so "ARM" is excluded as
            // well.
            return deviceInfo.PlatformType == PlatformType.W10 && deviceInfo.SystemArchitecture.ToLowerInvariant() != "arm";
        }

        public static ClientType GetClientType(this ILantavexDeviceInfo deviceInfo, CredentialType credential)
        {
            switch (credential)
            {
                case CredentialType.OneConnect:
                    return deviceInfo.OneConnectClientType;
                case CredentialType.SocialNetwork:
                    return deviceInfo.SocialNetworkClientType;
                case CredentialType.Apple:
                    return deviceInfo.AppleSignInClientType;
                case CredentialType.Google:
                    return deviceInfo.GoogleSignInClientType;
                // Any other credential, including values not listed here, falls back to the
                // standalone client type.
                default:
                    return deviceInfo.StandaloneClientType;
            }
        }

        /// <summary>
        /// Groups client types into payment methods. The plain, Standalone and One variants of a
        /// store share one method, and every web, PWA and VIP type except plain WEB maps to Pras.
        /// Any type missing from this switch throws NotImplementedException.
        /// </summary>
        private static PaymentMethod GetPaymentMethod(ClientType clientType)
        {
            
            switch (clientType)
            {
                case ClientType.iPhone:
                case ClientType.iPhoneStandalone:
                case ClientType.iPhoneOne:
                case ClientType.iPhoneAppleSignIn:
                    return PaymentMethod.Apple;
                case ClientType.AndroidGoogle:
                case ClientType.AndroidGoogleStandalone:
                case ClientType.AndroidGoogleOne:
                    return PaymentMethod.Android;
                case ClientType.AndroidAmazon:
                case ClientType.AndroidAmazonStandalone:
                case ClientType.AndroidAmazonOne:
                    return PaymentMethod.AmazonAppStore;
                case ClientType.Windows10Standalone:
                case ClientType.Windows10:
                case ClientType.Windows10One:
                    return PaymentMethod.MicrosoftAppStore;
                case ClientType.Pras:
                case ClientType.PrasStandalone:
                case ClientType.PrasOne:
                case ClientType.SelectStandalone:
                case ClientType.Select:
                case ClientType.SelectOne:
                    return PaymentMethod.Pras;
                case ClientType.WEB:
                    return PaymentMethod.Facebook;
                case ClientType.WEB_FB:
                case ClientType.WEB_ONECONNECT:
                case ClientType.WEB_PWA_IOS_FB:
                case ClientType.WEB_PWA_IOS_ONECONNECT:
                case ClientType.WEB_PWA_ANDROID_FB:
                case ClientType.WEB_PWA_ANDROID_ONECONNECT:
                    return PaymentMethod.Pras;
                 case ClientType.VIP_FB:
                 case ClientType.VIP_OC:
                 case ClientType.WEB_PWA_IOS_VIP_FB:
                 case ClientType.WEB_PWA_IOS_VIP_ONECONNECT:
                 case ClientType.WEB_PWA_ANDROID_VIP_FB:
                 case ClientType.WEB_PWA_ANDROID_VIP_ONECONNECT:
                    return PaymentMethod.Pras;
                 case ClientType.WEB_GOOGLE:
                 case ClientType.WEB_PWA_ANDROID_GOOGLE:
                 case ClientType.WEB_PWA_IOS_GOOGLE:
                     return PaymentMethod.Pras;
                default:
                    throw new NotImplementedException("Platform not supported");
            }
        }
        
        public static bool AssetsLocalStorageSupported(this ILantavexDeviceInfo deviceInfo)
        {
            // Returns false only for the two web platform types; every other platform, including
            // unlisted ones, reports support.
            return deviceInfo.PlatformType != PlatformType.HX_WEB &&
                   deviceInfo.PlatformType != PlatformType.HX_PWA;
        }
    }
}
