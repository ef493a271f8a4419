/*
 * Holds the About popup's config keys and link addresses. The key strings equal the literals that
 * AboutPopup passes to its config lookups.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups
{
    public class PopupsConstants
    {
        public const string AboutPaymentTermsConfig = "about:payment_terms";
        public const string AboutPaymentTermsUrl = "https://www.telrania.com/pps-tos";
        public const string TrsUrl = "https://www.telraniarewards.com/rules";
        public const string AboutWebsiteNameConfig = "about:website_name";
        public const string AboutWebsiteUrlConfig = "about:website_url";
        public const string AboutTermsUrlConfig = "about:terms_url";
        public const string AboutPrivacyPolicyConfig = "about:privacy_policy_url";
    }
}
