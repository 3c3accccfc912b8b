// Does Unity's part for the project's scripts: makes the GameObjects and components, fills their
// [SerializeField] fields as the scene loader would, sends the engine's messages and prints what
// comes back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using CIG;
using LanvoRix;
using UnityEngine;

/// <summary>
/// Stands where the game's code would receive a button's object or the consent dialog's answer.
/// </summary>
public class Receiver : MonoBehaviour
{
    /// <summary>
    /// Reached by name through SendMessage, which also finds private methods, so it need not be
    /// public.
    /// </summary>
    void OnPressed(GameObject button)
    {
        Console.WriteLine("  " + gameObject.name + " received " + button.name);
    }

    /// <summary>
    /// The plugin class's Answer sends "accepted" or "cancelled" here by name, finding the
    /// PurchaseFlow object that Consent makes.
    /// </summary>
    void OnConsentResult(string result)
    {
        Console.WriteLine("  purchase flow received the consent answer: " + result);
    }
}

public static class Program
{
    /// <summary>
    /// Sections run in this order and print as they go; every GameObject made stays in GameObject's
    /// static list, so later lookups by name can reach objects from earlier sections.
    /// </summary>
    public static void Main()
    {
        Console.WriteLine("-- ButtonWithParameter");
        GameObject receiver = new GameObject("Shop");
        receiver.AddComponent<Receiver>();
        ButtonWithParameter button = Make<ButtonWithParameter>("BuyButton", null);
        button.Target = receiver;
        button.Method = "OnPressed";
        button.gameObject.SendMessage("OnClick", null, SendMessageOptions.RequireReceiver);
        button.Method = "NobodyListens";
        button.gameObject.SendMessage("OnClick", null, SendMessageOptions.RequireReceiver);
        Console.WriteLine("  a Method that nothing receives is ignored");

        Console.WriteLine("-- ApplicationPauseListener");
        ApplicationPauseListener listener = Make<ApplicationPauseListener>("PauseListener", null);
        listener.applicationPauseEvent += pause => Console.WriteLine("  applicationPauseEvent: " + pause);
        listener.gameObject.SendMessage("OnApplicationPause", true, SendMessageOptions.RequireReceiver);
        listener.gameObject.SendMessage("OnApplicationPause", false, SendMessageOptions.RequireReceiver);

        Console.WriteLine("-- IDictionary_DefaultValues");
        // Values are of mixed types: numbers stored as strings, a long of 12345678901 that exceeds
        // int.MaxValue of 2147483647, a string boolean and a double, so each getter shows
        // conversion as well as lookup.
        IDictionary<string, object> dict = new Dictionary<string, object> { { "name", "Town Hall" }, { "level", "3" }, { "coins", 12345678901L }, { "premium", "true" }, { "ratio", 1.5 } };
        Console.WriteLine("  Get(name) = " + dict.Get("name", (object)"none") + ", Get(missing) = " + dict.Get("missing", (object)"none"));
        Console.WriteLine("  GetString(ratio) = " + dict.GetString("ratio", "?") + ", GetInt(level) = " + dict.GetInt("level", -1) + ", GetLong(coins) = " + dict.GetLong("coins", -1));
        Console.WriteLine("  GetBoolean(premium) = " + dict.GetBoolean("premium", false) + ", GetInt(missing) = " + dict.GetInt("missing", -1));
        Console.WriteLine("  GetInt(name), which fails conversion (the error is logged):");
        Console.WriteLine("  GetInt(name) = " + dict.GetInt("name", -1));

        Console.WriteLine("-- WWWCachedItem");
        string file = Path.Combine(Path.GetTempPath(), "wwwcacheditem-example.txt");
        File.WriteAllText(file, "cached news of the day");
        WWWCachedItem item = new WWWCachedItem("http://example.invalid/news.txt", file);
        // One second ahead of now: IsExpired is read once before it and once after the 1100 ms
        // sleep, 100 ms past it.
        item.ExpireDate = DateTime.UtcNow.AddSeconds(1);
        WWWCachedItem stored = new WWWCachedItem();
        // stored starts empty and is filled only from the storage form, so the lines below show
        // what survives ToStorage and FromStorage.
        stored.FromStorage(item.ToStorage());
        Console.WriteLine("  from storage: " + stored.Url + " -> " + stored.FilePath + ", expires " + stored.ExpireDate.ToString("o"));
        Console.WriteLine("  IsExpired = " + stored.IsExpired);
        System.Threading.Thread.Sleep(1100);
        Console.WriteLine("  after its ExpireDate, IsExpired = " + stored.IsExpired);
        WWW www = stored.Load();
        Console.WriteLine("  Load(): isDone = " + www.isDone + ", text = \"" + www.text + "\"");

        Console.WriteLine("-- CIGImportObject");
        // Import takes property names and values in pairs; this record has State 2 and a
        // construction time stamp, the next has State 1 and none, so the two IsSensibleObject
        // lines compare them.
        CIGImportObject building = Import("Key", "house_1", "State", "2", "GridX", "10", "GridY", "12", "ConstructionTimeStamp", "20261214093000");
        Console.WriteLine("  " + building + " IsSensibleObject = " + building.IsSensibleObject);
        CIGImportObject dragged = Import("Key", "house_2", "State", "1", "GridX", "3", "GridY", "4");
        Console.WriteLine("  IsSensibleObject = " + dragged.IsSensibleObject);

        Gui();
        Consent();
    }

    /// <summary>
    /// Each view's Start and Init are called by hand, since nothing here runs Unity's lifecycle;
    /// State objects link the views so ChangeState can close one and open another.
    /// </summary>
    private static void Gui()
    {
        Console.WriteLine("-- GUIView");
        GUIView hud = Make<GUIView>("Hud", null);
        UIButton hudButton = Make<UIButton>("HudButton", hud.gameObject);
        // Deactivated before the view starts, so the first MouseOverAnyUIButton print tests a
        // Hover button on an inactive object and the second a Normal one.
        hudButton.gameObject.SetActive(false);
        hud.Start();
        hud.Init();
        Console.WriteLine("  after Init, open = " + hud.gameObject.activeSelf);
        hud.Open();
        Console.WriteLine("  after Open, open = " + hud.gameObject.activeSelf);
        hudButton.state = UIButtonColor.State.Hover;
        Console.WriteLine("  inactive button in Hover: MouseOverAnyUIButton = " + hud.MouseOverAnyUIButton());
        hudButton.state = UIButtonColor.State.Normal;
        Console.WriteLine("  button Normal: MouseOverAnyUIButton = " + hud.MouseOverAnyUIButton());
        State hudState = new State(hud);

        Console.WriteLine("-- InfoSpritePopupView");
        InfoSpritePopupView info = Make<InfoSpritePopupView>("InfoSpritePopup", null);
        UISprite background = Make<UISprite>("Background", info.gameObject);
        UIEncapsulate scaler = background.gameObject.AddComponent<UIEncapsulate>();
        // Border is private, so it is set by reflection; with 20, Reposition makes the background
        // the largest shown child width and height plus 40, e.g. children of 440 x 220 and 300 x
        // 80 give 480 x 260.
        Fill(scaler, "Border", 20);
        UIAtlas atlas = Make<UIAtlas>("Atlas", null);
        // The atlas holds only "wide"; for any other spriteName, such as "missing", GetAtlasSprite
        // finds nothing and returns null.
        atlas.spriteList.Add(new UISpriteData { name = "wide", width = 440, height = 220 });
        UISprite nguiSprite = Make<UISprite>("NguiIcon", background.gameObject);
        nguiSprite.atlas = atlas;
        UILabel title = Make<UILabel>("Title", background.gameObject);
        UILabel body = Make<UILabel>("Body", background.gameObject);
        body.width = 300;
        body.height = 80;
        Fill(info, "titleLabel", title);
        Fill(info, "bodyLabel", body);
        Fill(info, "frontIconSprite", Make<UI2DSprite>("FrontIcon", background.gameObject));
        Fill(info, "backIconSprite", Make<UI2DSprite>("BackIcon", background.gameObject));
        Fill(info, "nguiSprite", nguiSprite);
        Fill(info, "BodyContainer", Make<UICenteredContainer>("BodyContainer", info.gameObject));
        Fill(info, "BackgroundScaler", scaler);
        info.Init();
        InfoSpritePopupState infoState = new InfoSpritePopupState(info);
        // Closes the Hud, records hudState as infoState's PreviousState and opens the popup, in
        // that order.
        hudState.ChangeState(infoState);
        info.UpdateInfo("wide", null, "Town Hall", "The heart of your city.");
        Console.WriteLine("  Hud open = " + hud.gameObject.activeSelf + ", popup open = " + info.gameObject.activeSelf);
        Console.WriteLine("  title shown = " + title.gameObject.activeSelf + ", body pivot = " + body.pivot + ", atlas icon " + nguiSprite.width + " x " + nguiSprite.height + ", background " + background.width + " x " + background.height);
        Console.WriteLine("  an atlas name that the atlas lacks:");
        info.UpdateInfo("missing", null, null, "No title.");
        Console.WriteLine("  title shown = " + title.gameObject.activeSelf + ", atlas icon shown = " + nguiSprite.gameObject.activeSelf);
        // SendMessage walks from the component's own type to its bases and takes the first
        // declared OnCloseClicked, so an override on the popup's type wins over PopupBaseView's.
        info.gameObject.SendMessage("OnCloseClicked", null, SendMessageOptions.RequireReceiver);
        Console.WriteLine("  close button: popup open = " + info.gameObject.activeSelf + ", Hud open = " + hud.gameObject.activeSelf);

        Console.WriteLine("-- SparkSocMenuPopupView");
        SparkSocMenuPopupView menu = Make<SparkSocMenuPopupView>("SparkSocMenu", null);
        UILabel friendcode = Make<UILabel>("Friendcode", menu.gameObject);
        Fill(menu, "friendcodeLabel", friendcode);
        SparkSocMenuPopupState menuState = new SparkSocMenuPopupState(menu);
        menuState.FAQUrl = "https://example.invalid/faq";
        // Each target must be set before the loop below, since ChangeState dereferences the state
        // it is given.
        menuState.YouPopupState = Popup("YouPopup");
        menuState.FriendsPopupState = Popup("FriendsPopup");
        menuState.GiftsPopupState = Popup("GiftsPopup");
        menuState.MoreGamesPopupState = Popup("MoreGamesPopup");
        menuState.NewsletterPopupState = Popup("NewsletterPopup");
        menu.Start();
        menu.Init();
        menu.SetFriendcode(null);
        Console.WriteLine("  " + friendcode.text);
        menu.SetFriendcode("AB12CD");
        Console.WriteLine("  " + friendcode.text);
        // Substring(2) drops the leading "On", so "OnYouClicked" names its button "YouClicked".
        foreach (string handler in new[] { "OnYouClicked", "OnFriendsClicked", "OnGiftsClicked", "OnMoreGamesClicked", "OnNewsletterClicked", "OnFAQClicked" })
        {
            ButtonWithParameter menuButton = Make<ButtonWithParameter>(handler.Substring(2), menu.gameObject);
            menuButton.Target = menu.gameObject;
            menuButton.Method = handler;
            // Re-entered from hudState before every click, so each button is pressed after the
            // menu's view is opened again.
            hudState.ChangeState(menuState);
            menuButton.gameObject.SendMessage("OnClick", null, SendMessageOptions.RequireReceiver);
            // string.Join runs OpenPopups, which closes every popup it lists, so the next click
            // starts with none open.
            Console.WriteLine("  " + handler + ": menu open = " + menu.gameObject.activeSelf + ", open now: " + string.Join(", ", OpenPopups()));
        }
    }

    private static void Consent()
    {
        Console.WriteLine("-- ConsentRequester");
        // Named as the callback object passed below; the plugin class's Answer finds it with
        // GameObject.Find.
        new GameObject("PurchaseFlow").AddComponent<Receiver>();
        foreach (string locale in new[] { "de_DE.UTF-8", "en_US.UTF-8" })
        {
            // The device's locale, from which the plugin takes its country.
            Environment.SetEnvironmentVariable("LANG", locale);
            // The plugin class takes the two letters after the underscore: "de_DE.UTF-8" gives
            // "DE", in its EU list, and "en_US.UTF-8" gives "US", not in it.
            Console.WriteLine("  IsAvailableOnPlatform = " + ConsentRequester.IsAvailableOnPlatform + ", IsLocatedInEU = " + ConsentRequester.IsLocatedInEU + " in " + locale);
        }
        ConsentRequester.ShowConsentDialog("Purchases", "May we process your purchases?", "Terms of Service", "Accept", "PurchaseFlow", "OnConsentResult");
        Console.WriteLine("  IsShowingConsentDialog = " + ConsentRequester.IsShowingConsentDialog);
        // Plays the user's accept: the dialog stops showing, requested and consent become true,
        // the time stamp becomes Unix seconds now, and "accepted" goes to PurchaseFlow.
        net.obnevex.consentrequester.ConsentRequester.PressAccept();
        PrintConsent();
        // The plugin's resetConsent sets requested, consent and time stamp to false, false and 0
        // but leaves the showing flag.
        ConsentRequester.ResetConsent();
        Console.WriteLine("  after ResetConsent:");
        PrintConsent();
        ConsentRequester.ShowConsentDialog("Purchases", "May we process your purchases?", "Terms of Service", "Accept", "PurchaseFlow", "OnConsentResult");
        // Needs the dialog shown again above, as Answer returns at once otherwise; consent stays
        // false and the time stamp stays 0, since only an accept sets it.
        net.obnevex.consentrequester.ConsentRequester.PressBack();
        PrintConsent();
    }

    private static void PrintConsent()
    {
        Console.WriteLine("  IsShowingConsentDialog = " + ConsentRequester.IsShowingConsentDialog + ", HasRequestedConsent = " + ConsentRequester.HasRequestedConsent + ", HasConsent = " + ConsentRequester.HasConsent + ", ConsentRequestTimeStamp = " + ConsentRequester.ConsentRequestTimeStamp);
    }

    private static readonly List<GUIView> Popups = new List<GUIView>();

    private static State Popup(string name)
    {
        GUIView view = Make<GUIView>(name, null);
        view.Init();
        Popups.Add(view);
        return new State(view);
    }

    /// <summary>
    /// A lazy iterator: nothing is closed until it is enumerated, and if enumeration stops early
    /// only the popups listed so far are closed.
    /// </summary>
    private static IEnumerable<string> OpenPopups()
    {
        foreach (GUIView view in Popups)
        {
            if (view.gameObject.activeSelf)
            {
                view.Close();
                yield return view.gameObject.name;
            }
        }
    }

    private static T Make<T>(string name, GameObject parent) where T : Component, new()
    {
        T component = new GameObject(name).AddComponent<T>();
        // Setting parent also adds the transform to parent's children, which
        // GetComponentsInChildren walks; a null parent leaves the object a root.
        component.transform.parent = parent == null ? null : parent.transform;
        return component;
    }

    /// <summary>
    /// Fills a [SerializeField] field, as Unity's scene loader does.
    /// </summary>
    private static void Fill(object target, string field, object value)
    {
        // A name that matches no field gives null from GetField and a NullReferenceException; a
        // value of the wrong type makes SetValue throw ArgumentException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>
    /// A record filled as an importer's mapper fills it, through the private setters.
    /// </summary>
    private static CIGImportObject Import(params string[] values)
    {
        CIGImportObject record = new CIGImportObject();
        // Values alternate name and value; an odd count makes values[i + 1] throw
        // IndexOutOfRangeException.
        for (int i = 0; i < values.Length; i += 2)
        {
            // GetProperty finds only public properties, but SetValue still uses a private setter;
            // each value is a string, so each named property must accept one.
            typeof(CIGImportObject).GetProperty(values[i]).SetValue(record, values[i + 1]);
        }
        return record;
    }
}
