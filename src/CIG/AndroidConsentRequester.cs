using System;
using UnityEngine;

namespace CIG
{
    /// <summary>
    /// The Android Native side of the Consent Requester.
    /// </summary>
    public class AndroidConsentRequester : IConsentRequester
    {
        /// <summary>
        /// Fully qualified Java class name. It must match the native plugin's package and class, or
        /// every call below throws and ends in its catch block.
        /// </summary>
        private const string NativeClassName = "net.obnevex.consentrequester.ConsentRequester";

        /// <summary>
        /// Shows the Consent Dialog to the User.
        /// </summary>
        public void ShowConsentDialog(string title, string message, string tosButtonLabel, string acceptButtonLabel, string callbackGameObjectName, string callbackMethodName)
        {
            try
            {
                // A new AndroidJavaClass is made for each call and disposed by the using block, so
                // no Java reference is kept between calls.
                using (AndroidJavaClass cls_ConsentRequester = new AndroidJavaClass(NativeClassName))
                {
                    // Arguments are passed by position, so their order and types must match the
                    // Java static method's parameters.
                    cls_ConsentRequester.CallStatic("showConsentDialog", title, message, tosButtonLabel, acceptButtonLabel, callbackGameObjectName, callbackMethodName);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged. The caller gets no signal, and the callback may never
                // be called.
                Debug.LogErrorFormat("[AndroidConsentRequester] Failed to show the Consent Dialog. Reason: {0}{1}Stacktrace:{1}{2}", ex.Message, Environment.NewLine, ex.StackTrace);
            }
        }

        /// <summary>
        /// Resets the User's Consent.
        /// </summary>
        public void ResetConsent()
        {
            try
            {
                using (AndroidJavaClass cls_ConsentRequester = new AndroidJavaClass(NativeClassName))
                {
                    cls_ConsentRequester.CallStatic("resetConsent");
                }
            }
            catch (Exception ex)
            {
                Debug.LogErrorFormat("[AndroidConsentRequester] Failed to Reset the Consent. Reason: {0}{1}Stacktrace:{1}{2}", ex.Message, Environment.NewLine, ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns the value indicating if the the current location of user is European Union (EU) based.
        /// </summary>
        public bool IsLocatedInEU
        {
            get
            {
                try
                {
                    using (AndroidJavaClass cls_ConsentRequester = new AndroidJavaClass(NativeClassName))
                    {
                        return cls_ConsentRequester.CallStatic<bool>("isLocatedInEU");
                    }
                }
                catch (Exception ex)
                {
                    Debug.LogErrorFormat("[AndroidConsentRequester] Failed to obtain Is Located In EU value. Reason: {0}{1}Stacktrace:{1}{2}", ex.Message, Environment.NewLine, ex.StackTrace);
                }

                // On failure, reports the user as located in the EU, the stricter case for asking
                // consent.
                return true;
            }
        }

        /// <summary>
        /// Returns the value indicating if the consent dialog has been shown to the user at least once before and can be relied upon.
        /// If this flag is set to True, it may safely be asserted that the value of HasConsent is reliable.
        /// </summary>
        public bool HasRequestedConsent
        {
            get
            {
                try
                {
                    using (AndroidJavaClass cls_ConsentRequester = new AndroidJavaClass(NativeClassName))
                    {
                        return cls_ConsentRequester.CallStatic<bool>("hasRequestedConsent");
                    }
                }
                catch (Exception ex)
                {
                    Debug.LogErrorFormat("[AndroidConsentRequester] Failed to obtain Requested Consent value. Reason: {0}{1}Stacktrace:{1}{2}", ex.Message, Environment.NewLine, ex.StackTrace);
                }

                // On failure, reports consent as never requested, which also marks HasConsent as
                // not reliable.
                return false;
            }
        }

        /// <summary>
        /// Returns the value indicating if the user has provided their consent for purchases before.
        /// </summary>
        public bool HasConsent
        {
            get
            {
                try
                {
                    using (AndroidJavaClass cls_ConsentRequester = new AndroidJavaClass(NativeClassName))
                    {
                        return cls_ConsentRequester.CallStatic<bool>("hasConsent");
                    }
                }
                catch (Exception ex)
                {
                    Debug.LogErrorFormat("[AndroidConsentRequester] Failed to obtain Consent value. Reason: {0}{1}Stacktrace:{1}{2}", ex.Message, Environment.NewLine, ex.StackTrace);
                }

                // On failure, reports that no consent was given.
                return false;
            }
        }

        /// <summary>
        /// Returns the time of consent request value in seconds.
        /// </summary>
        public long ConsentRequestTimeStamp
        {
            get
            {
                try
                {
                    using (AndroidJavaClass cls_ConsentRequester = new AndroidJavaClass(NativeClassName))
                    {
                        // The Java method is named getConsentTimeStamp, not the property name. The
                        // value arrives as a 64-bit long.
                        return cls_ConsentRequester.CallStatic<long>("getConsentTimeStamp");
                    }
                }
                catch (Exception ex)
                {
                    Debug.LogErrorFormat("[AndroidConsentRequester] Failed to obtain Consent value. Reason: {0}{1}Stacktrace:{1}{2}", ex.Message, Environment.NewLine, ex.StackTrace);
                }

                // On failure, returns 0, so a failed read looks the same as a timestamp of zero
                // seconds.
                return 0;
            }
        }


        /// <summary>
        /// Returns the value indicating if the Consent Dialog is currently being shown to the User.
        /// </summary>
        public bool IsShowingConsentDialog
        {
            get
            {
                try
                {
                    using (AndroidJavaClass cls_ConsentRequester = new AndroidJavaClass(NativeClassName))
                    {
                        return cls_ConsentRequester.CallStatic<bool>("isShowingConsentDialog");
                    }
                }
                catch (Exception ex)
                {
                    Debug.LogErrorFormat("[AndroidConsentRequester] Failed to obtain Consent Dialog Status. Reason: {0}{1}Stacktrace:{1}{2}", ex.Message, Environment.NewLine, ex.StackTrace);
                }

                // On failure, reports the dialog as not showing.
                return false;
            }
        }
    }
}
