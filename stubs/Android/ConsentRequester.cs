// Stands in for the native Android consent plugin and its dialog, which can't run here. The dialog
// is printed; PressAccept and PressBack give the user's answer, as a person would on the device.
using System;
using UnityEngine;

namespace net.obnevex.consentrequester
{
    public static class ConsentRequester
    {
        private static readonly string[] EUCountries =
        {
            "AT", "BE", "BG", "HR", "CY", "CZ", "DK", "EE", "FI", "FR", "DE", "GR", "HU", "IE",
            "IT", "LV", "LT", "LU", "MT", "NL", "PL", "PT", "RO", "SK", "SI", "ES", "SE"
        };

        private static bool _showing;
        private static bool _requested;
        private static bool _consent;
        private static long _timeStamp;
        private static string _callbackGameObjectName;
        private static string _callbackMethodName;

        public static void showConsentDialog(string title, string message, string tosButtonLabel, string acceptButtonLabel, string callbackGameObjectName, string callbackMethodName)
        {
            Console.WriteLine("[Consent dialog] " + title + ": " + message + " [" + tosButtonLabel + "] [" + acceptButtonLabel + "]");
            _showing = true;
            _callbackGameObjectName = callbackGameObjectName;
            _callbackMethodName = callbackMethodName;
        }

        public static void resetConsent()
        {
            _requested = false;
            _consent = false;
            _timeStamp = 0;
        }

        /// <summary>
        /// From the device's country, the one in its locale (LANG, e.g. de_DE.UTF-8 gives DE).
        /// </summary>
        public static bool isLocatedInEU()
        {
            string locale = Environment.GetEnvironmentVariable("LANG") ?? string.Empty;
            int underscore = locale.IndexOf('_');
            return underscore >= 0 && locale.Length >= underscore + 3
                && Array.IndexOf(EUCountries, locale.Substring(underscore + 1, 2).ToUpperInvariant()) >= 0;
        }

        public static bool hasRequestedConsent()
        {
            return _requested;
        }

        public static bool hasConsent()
        {
            return _consent;
        }

        public static long getConsentTimeStamp()
        {
            return _timeStamp;
        }

        public static bool isShowingConsentDialog()
        {
            return _showing;
        }

        /// <summary>
        /// The user accepts on the device.
        /// </summary>
        public static void PressAccept()
        {
            Answer(true, "accepted");
        }

        /// <summary>
        /// The user leaves the dialog with the device's back button.
        /// </summary>
        public static void PressBack()
        {
            Answer(false, "cancelled");
        }

        private static void Answer(bool consent, string result)
        {
            if (!_showing)
            {
                return;
            }
            _showing = false;
            _requested = true;
            _consent = consent;
            if (consent)
            {
                _timeStamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            }
            // As Unity's UnitySendMessage reaches the game.
            GameObject.Find(_callbackGameObjectName).SendMessage(_callbackMethodName, result, SendMessageOptions.RequireReceiver);
        }
    }
}
