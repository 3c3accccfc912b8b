using UnityEngine;

namespace CIG
{
    /// <summary>
    /// The ConsentRequester class provides functionality to fetch the Users' Consent for Purchases.
    /// </summary>
    public static class ConsentRequester
    {
        /// <summary>
        /// Every member forwards to this instance. The static constructor assigns it on Android
        /// only; elsewhere it stays null.
        /// </summary>
        private static IConsentRequester _consentRequester;

        public const string ConsentDialogResultCancelled = "cancelled";

        static ConsentRequester()
        {
            // The native plugin exists on Android only, so in the editor and on other platforms
            // IsAvailableOnPlatform is false and callers skip the consent calls.
            if (Application.platform == RuntimePlatform.Android)
            {
                _consentRequester = new AndroidConsentRequester();
            }
        }

        /// <summary>
        /// Shows the Consent Dialog to the User.
        /// </summary>
        public static void ShowConsentDialog(string title, string message, string tosButtonLabel, string acceptButtonLabel, string callbackGameObjectName, string callbackMethodName)
        {
            // Returns at once. The dialog's outcome is delivered later to callbackMethodName on
            // the GameObject named callbackGameObjectName, not as a return value.
            _consentRequester.ShowConsentDialog(title, message, tosButtonLabel, acceptButtonLabel, callbackGameObjectName, callbackMethodName);
        }

        /// <summary>
        /// Resets the User's Consent.
        /// After resetting the Consent, a Consent Dialog will be shown every time the User tries to proceed with an In-app Purchase.
        /// </summary>
        public static void ResetConsent()
        {
            _consentRequester.ResetConsent();
        }

        /// <summary>
        /// Returns the value indicating if the the current location of user is European Union (EU) based.
        /// </summary>
        public static bool IsLocatedInEU
        {
            get { return _consentRequester.IsLocatedInEU; }
        }

        /// <summary>
        /// Returns the value indicating if the consent dialog has been shown to the user at least once before and can be relied upon.
        /// If this flag is set to True, it may safely be asserted that the value of HasConsent is reliable.
        /// </summary>
        public static bool HasRequestedConsent
        {
            get { return _consentRequester.HasRequestedConsent; }
        }

        /// <summary>
        /// Returns the value indicating if the user has provided their consent for purchases before.
        /// </summary>
        public static bool HasConsent
        {
            get { return _consentRequester.HasConsent; }
        }

        /// <summary>
        /// Timestamp of the request for consent in seconds
        /// </summary>
        public static long ConsentRequestTimeStamp
        {
            // Passes the native value through. A failed read gives 0 (see
            // AndroidConsentRequester).
            get { return _consentRequester.ConsentRequestTimeStamp; }
        }

        /// <summary>
        /// Returns the value indicating if the Consent Dialog is currently being shown to the User.
        /// </summary>
        public static bool IsShowingConsentDialog
        {
            get { return _consentRequester.IsShowingConsentDialog; }
        }

        /// <summary>
        /// Returns the value indicating if this Platform can provide the Consent functionality.
        /// </summary>
        public static bool IsAvailableOnPlatform
        {
            // True only where the static constructor assigned the instance.
            get { return _consentRequester != null; }
        }
    }
}
