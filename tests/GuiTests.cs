/*
 * Tests GUI views built by Scene.Make, with private fields wired through Scene.Fill as a scene
 * would wire them. Views are shown and hidden through State objects: ChangeState hides the current
 * view, shows the next one and records where it came from. Button clicks are sent as messages, so
 * the handler names in the tests are the ones the views must answer to.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GuiTests
{
    [Fact]
    public void GUIView_InitClosesOpenOpensAndButtonsUnderThePointerAreSeen()
    {
        GUIView view = Scene.Make<GUIView>("View");
        // The button sits under a Panel child, so the view's button search has to reach
        // grandchildren, not only direct children.
        UIButton button = Scene.Make<UIButton>("Button", Scene.Make<UIButton>("Panel", view.gameObject).gameObject);
        button.gameObject.SetActive(false);
        button.state = UIButtonColor.State.Hover;
        // The button starts inactive and hovering, yet the view reports no hover until Start, Init
        // and Open have run. After that the same button counts, with Hover and Pressed both
        // counting and Normal not.
        Assert.False(view.MouseOverAnyUIButton());

        view.Start();
        view.Init();
        Assert.False(view.gameObject.activeSelf);
        view.Open();
        Assert.True(view.gameObject.activeSelf);
        Assert.True(view.MouseOverAnyUIButton());
        button.state = UIButtonColor.State.Pressed;
        Assert.True(view.MouseOverAnyUIButton());
        button.state = UIButtonColor.State.Normal;
        Assert.False(view.MouseOverAnyUIButton());
        view.Close();
        Assert.False(view.gameObject.activeSelf);
    }

    /// <summary>
    /// Builds the popup hierarchy: a Background with a 10-unit UIEncapsulate border holds the
    /// labels and icons, and the atlas has a 440 by 220 and a 100 by 50 entry. Ending with
    /// ChangeState leaves the popup shown and the previous view hidden, ready for the close test.
    /// </summary>
    private class InfoPopup
    {
        public InfoSpritePopupView View;
        public UILabel Title;
        public UILabel Body;
        public UISprite AtlasIcon;
        public UI2DSprite FrontIcon;
        public UI2DSprite BackIcon;
        public UISprite Background;
        public State Previous;

        public InfoPopup()
        {
            View = Scene.Make<InfoSpritePopupView>("InfoSpritePopup");
            Background = Scene.Make<UISprite>("Background", View.gameObject);
            UIEncapsulate scaler = Background.gameObject.AddComponent<UIEncapsulate>();
            Scene.Fill(scaler, "Border", 10);
            GameObject content = Background.gameObject;
            Title = Scene.Make<UILabel>("Title", content);
            Body = Scene.Make<UILabel>("Body", content);
            Body.width = 300;
            Body.height = 50;
            AtlasIcon = Scene.Make<UISprite>("AtlasIcon", content);
            AtlasIcon.atlas = Scene.Make<UIAtlas>("Atlas");
            AtlasIcon.atlas.spriteList.Add(new UISpriteData { name = "wide", width = 440, height = 220 });
            AtlasIcon.atlas.spriteList.Add(new UISpriteData { name = "small", width = 100, height = 50 });
            FrontIcon = Scene.Make<UI2DSprite>("FrontIcon", content);
            BackIcon = Scene.Make<UI2DSprite>("BackIcon", content);
            // The back icon is far wider than anything else, so the 320 background width later
            // shows that a disabled back icon is left out of the fit.
            BackIcon.width = 1000;
            Scene.Fill(View, "titleLabel", Title);
            Scene.Fill(View, "bodyLabel", Body);
            Scene.Fill(View, "nguiSprite", AtlasIcon);
            Scene.Fill(View, "frontIconSprite", FrontIcon);
            Scene.Fill(View, "backIconSprite", BackIcon);
            Scene.Fill(View, "BackgroundScaler", scaler);
            View.Init();
            GUIView previousView = Scene.Make<GUIView>("PreviousView");
            previousView.Init();
            Previous = new State(previousView);
            Previous.ChangeState(new InfoSpritePopupState(View));
        }
    }

    [Fact]
    public void InfoSpritePopupView_ShowsItsInfoAndItsCloseButtonReturnsToThePreviousState()
    {
        InfoPopup popup = new InfoPopup();
        popup.View.UpdateInfo("wide", null, "Title", "Body");

        Assert.True(popup.Title.gameObject.activeSelf);
        Assert.Equal("Body", popup.Body.text);
        Assert.Equal(UIWidget.Pivot.Left, popup.Body.pivot);
        // The 440 by 220 sprite is halved to fit a 220 box. The small 100 by 50 entry keeps its
        // size, and a 110 by 440 sprite becomes 55 by 220, so icons shrink keeping their aspect
        // and are never enlarged.
        Assert.Equal(220, popup.AtlasIcon.width);
        Assert.Equal(110, popup.AtlasIcon.height);
        Assert.False(popup.BackIcon.enabled);
        // These equal the children's extent plus 10 on each side: 300 wide from Body and 110 high
        // from the icon give 320 by 130.
        Assert.Equal(320, popup.Background.width);
        Assert.Equal(130, popup.Background.height);

        // RequireReceiver makes SendMessage throw if no component handles the message, so a
        // missing handler fails the test.
        popup.View.gameObject.SendMessage("OnCloseClicked", null, SendMessageOptions.RequireReceiver);
        Assert.False(popup.View.gameObject.activeSelf);
        Assert.True(popup.Previous.View.gameObject.activeSelf);
    }

    [Fact]
    public void InfoSpritePopupView_SizesOrHidesEachIconKind()
    {
        InfoPopup popup = new InfoPopup();
        popup.View.UpdateInfo(null, null, "", "Body");
        Assert.False(popup.Title.gameObject.activeSelf);
        // With no icon shown, the body is centred instead of left-aligned.
        Assert.Equal(UIWidget.Pivot.Center, popup.Body.pivot);
        Assert.False(popup.AtlasIcon.gameObject.activeSelf);
        Assert.False(popup.FrontIcon.gameObject.activeSelf);

        popup.View.UpdateInfo("small", null, "Title", "Body");
        Assert.Equal(100, popup.AtlasIcon.width);
        Assert.Equal(50, popup.AtlasIcon.height);

        // The name is not in the atlas, so the atlas icon hides and the given sprite is used. Its
        // 220 height gives a 240-high background.
        popup.View.UpdateInfo("missing", new Sprite { rect = new Rect(0, 0, 110, 440) }, "Title", "Body");
        Assert.False(popup.AtlasIcon.gameObject.activeSelf);
        Assert.True(popup.FrontIcon.gameObject.activeSelf);
        Assert.Equal(55, popup.FrontIcon.width);
        Assert.Equal(220, popup.FrontIcon.height);
        Assert.Equal(320, popup.Background.width);
        Assert.Equal(240, popup.Background.height);
    }

    [Fact]
    public void SparkSocMenuPopupView_ShowsTheFriendcodeAndEachButtonLeadsToItsState()
    {
        SparkSocMenuPopupView menu = Scene.Make<SparkSocMenuPopupView>("Menu");
        UILabel label = Scene.Make<UILabel>("Friendcode", menu.gameObject);
        Scene.Fill(menu, "friendcodeLabel", label);
        menu.Init();
        menu.SetFriendcode("X");
        Assert.Equal("Your friend code: X", label.text);
        menu.SetFriendcode("");
        // An empty or null code shows the loading text instead.
        Assert.Equal("Your friend code: Loading...", label.text);
        menu.SetFriendcode(null);
        Assert.Equal("Your friend code: Loading...", label.text);

        SparkSocMenuPopupState menuState = new SparkSocMenuPopupState(menu);
        menuState.FAQUrl = "https://example.invalid/faq";
        State hud = new State(Scene.Make<GUIView>("Hud"));
        hud.View.Init();
        string[] handlers = { "OnYouClicked", "OnFriendsClicked", "OnGiftsClicked", "OnMoreGamesClicked", "OnNewsletterClicked" };
        foreach (string handler in handlers)
        {
            State target = new State(Scene.Make<GUIView>(handler + "Popup"));
            target.View.Init();
            // Derives the field from the handler name: "OnYouClicked" has 12 characters,
            // Substring(2, 3) gives "You", so the field is YouPopupState. "OnMoreGamesClicked"
            // gives "MoreGames" the same way.
            typeof(SparkSocMenuPopupState).GetField(handler.Substring(2, handler.Length - 9) + "PopupState").SetValue(menuState, target);
            // Reopens the menu each round, since the previous click hid it.
            hud.ChangeState(menuState);
            ButtonWithParameter button = Scene.Make<ButtonWithParameter>(handler, menu.gameObject);
            button.Target = menu.gameObject;
            button.Method = handler;
            button.gameObject.SendMessage("OnClick", null, SendMessageOptions.RequireReceiver);
            Assert.False(menu.gameObject.activeSelf);
            Assert.True(target.View.gameObject.activeSelf);
            // The target records the menu as its previous state, so closing it returns to the
            // menu.
            Assert.Same(menuState, target.PreviousState);
        }

        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        // The FAQ handler's output is captured from the console. It is restored in finally so
        // later tests print normally even if the handler throws.
        Console.SetOut(printed);
        try
        {
            menu.gameObject.SendMessage("OnFAQClicked", null, SendMessageOptions.RequireReceiver);
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("https://example.invalid/faq", printed.ToString());
    }
}
