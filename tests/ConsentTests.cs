/*
 * Tests the consent requester's static API against a dialog whose buttons are pressed through the
 * Device alias, with each answer sent by message to a Recorder object named PurchaseFlow. Consent
 * state is static and lasts across tests, so tests reset it or record their own answer. The locale
 * test restores the environment and platform it changes.
 */
using System;
using System.Runtime.Loader;
using CIG;
using UnityEngine;
using Xunit;
using Device = net.obnevex.consentrequester.ConsentRequester;

public class ConsentTests
{
    private static void Show()
    {
        ConsentRequester.ShowConsentDialog("Purchases", "May we?", "Terms", "Accept", "PurchaseFlow", "OnConsentResult");
    }

    [Fact]
    public void ShowConsentDialog_DeliversTheAnswerToTheCallbackAndRecordsIt()
    {
        Recorder flow = Scene.Make<Recorder>("PurchaseFlow");
        // Clears any answer left by an earlier test, since the requester keeps its answers in
        // static state.
        ConsentRequester.ResetConsent();
        Show();
        Assert.True(ConsentRequester.IsShowingConsentDialog);
        Device.PressAccept();
        Assert.Equal("accepted", flow.Received);
        Assert.False(ConsentRequester.IsShowingConsentDialog);
        Assert.True(ConsentRequester.HasRequestedConsent);
        Assert.True(ConsentRequester.HasConsent);
        // The stamp is in Unix seconds and must fall within the last minute.
        Assert.InRange(ConsentRequester.ConsentRequestTimeStamp, DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 60, DateTimeOffset.UtcNow.ToUnixTimeSeconds());

        Show();
        // A back press answers with the cancelled result. The request still counts as made, but
        // consent turns false.
        Device.PressBack();
        Assert.Equal(ConsentRequester.ConsentDialogResultCancelled, flow.Received);
        Assert.True(ConsentRequester.HasRequestedConsent);
        Assert.False(ConsentRequester.HasConsent);
    }

    [Fact]
    public void ResetConsent_ForgetsTheAnswer()
    {
        Scene.Make<Recorder>("PurchaseFlow");
        Show();
        Device.PressAccept();
        ConsentRequester.ResetConsent();
        Assert.False(ConsentRequester.HasRequestedConsent);
        Assert.False(ConsentRequester.HasConsent);
        Assert.Equal(0, ConsentRequester.ConsentRequestTimeStamp);
    }

    [Fact]
    public void IsLocatedInEU_FollowsTheDevicesCountry()
    {
        string locale = Environment.GetEnvironmentVariable("LANG");
        try
        {
            Environment.SetEnvironmentVariable("LANG", "de_DE.UTF-8");
            Assert.True(ConsentRequester.IsLocatedInEU);
            Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
            Assert.False(ConsentRequester.IsLocatedInEU);
            Assert.True(ConsentRequester.IsAvailableOnPlatform);
            // The class loads anew, as it would in the editor.
            Application.platform = RuntimePlatform.WindowsEditor;
            // Loading the assembly into a new load context gives a separate copy of the class,
            // whose statics start over under the platform just set. That copy is a different type
            // from the compiled-in one, so the property is read through reflection.
            Type editors = new AssemblyLoadContext("Editor").LoadFromAssemblyPath(typeof(ConsentRequester).Assembly.Location).GetType("CIG.ConsentRequester");
            Assert.False((bool)editors.GetProperty("IsAvailableOnPlatform").GetValue(null));
        }
        finally
        {
            Environment.SetEnvironmentVariable("LANG", locale);
            Application.platform = RuntimePlatform.Android;
        }
    }
}
