// Stand-in for the GameMenu scene file, its part that fills the shop and the settings board, with the language
// board and the small boards they open (processing, confirm, feedback; the profile in SceneMenuProfile). The store
// lists the gem packs.
using language;
using TMPro;
using UIButton;
using UnityEngine;
using UnityEngine.Events;

static partial class SceneMenu
{
    static readonly (string id, string price, int bonus)[] gemPacks = { ("gems_pack1", "$0.99", 100), ("gems_pack2", "$4.99", 600) };
    const int FreeGems = 20;

    /// <summary>Fills the shop and the settings board, and gives the MenuManager its processing board.</summary>
    static void ShopAndSettings(MenuManager menu, Board shop, Board settings, BoardNotice notice, ButtonAvatar shopButton)
    {
        Build.Obj("Purchaser").Add<Purchaser>();
        foreach (var pack in gemPacks) Store.Billing.AddProduct(pack.id, pack.price);
        Board processing = Build.Board("BoardProcessing", null, 200, 0);
        Label(processing.transform, "Text", "processing", 0, 0);
        Build.Set(menu, "processing", processing);
        ShopBoard(shop, notice, shopButton.transform);
        SettingsBoard(settings, notice, processing);
    }

    static void ShopBoard(Board board, BoardNotice notice, Transform hudShop)
    {
        Transform b = board.transform;
        BoardShop shop = board.gameObject.Add<BoardShop>();
        Label(b, "Title", "shop", 0, 4.3f);
        Build.Text(b, "Gems", "", 5, 4.3f).gameObject.Add<GemsDisplay>();
        Transform end = Build.Art(b, "GemsIcon").transform;
        end.localPosition = new Vector3(4, 4.3f, 0);

        GameObject gemsTab = Build.Obj("GemsTab", b);
        GameObject free = Build.Obj("FreeGems", gemsTab.transform, -5, 0);
        Build.Button(free, shop, "BuyGems", GemsItem(free, FreeGems));
        Label(free.transform, "Label", "free", 0, 1);
        ShowItemAds ads = free.Add<ShowItemAds>("mask", Build.Art(free.transform, "Mask").gameObject,
            "notice", Badge(free.transform), "noticeOutSide", Badge(hudShop, "Ads"));
        for (int i = 0; i < gemPacks.Length; i++)
        {
            GameObject pack = Build.Obj("Pack" + (i + 1), gemsTab.transform, 5 * i, 0);
            pack.Add<ShowPriceItem>("textPrice", Build.Text(pack.transform, "Price", "", 0, -1), "id", gemPacks[i].id);
            Build.Button(pack, shop, "BuyGems", GemsItem(pack, gemPacks[i].bonus));
        }

        GameObject itemsTab = Build.Obj("ItemsTab", b).Off();
        for (int i = 0; i < 3; i++)
        {
            TypeItem type = (TypeItem)i;
            GameObject item = Build.Obj("Item" + type, itemsTab.transform, 5 * i - 5, 0);
            var itemShop = item.Add<ItemItemsShop>("itemData", Resources.Load<ItemData>("Item" + type), "icon", Build.Art(item.transform, "Icon"),
                "titleText", Build.Text(item.transform, "Title", "", 0, 1.5f), "costText", Build.Text(item.transform, "Cost", "", 0, -1),
                "ownText", Build.Text(item.transform, "Own", "", 0, 0.5f), "iconButtonBuy", Build.Art(item.transform, "BuyIcon"), "boardShowInfoItem", notice);
            Build.Button("Buy", item.transform, 0, -2, shop, "BuyItems", itemShop);
            Build.Button("Info", item.transform, 1.5f, 1.5f, itemShop, "ShowInfo", null, "?");
        }

        ButtonAvatar tabGems = Build.Button("TabGems", b, -2, 3, shop, "set_tabShop", 0);
        Label(tabGems.transform, "Label", "gems", 0, 0);
        ButtonAvatar tabItems = Build.Button("TabItems", b, 2, 3, shop, "set_tabShop", 1);
        Label(tabItems.transform, "Label", "items", 0, 0);
        Build.Set(shop, "allTabShop", new[] { gemsTab, itemsTab }, "buttonTabShops", new[] { tabGems, tabItems }, "end", end, "icon", new Sprite());

        // The badge on the shop button: an item the gems can buy, or a rewarded video ready.
        hudShop.gameObject.Add<Notification_BoardShop>("noticeObj", Badge(hudShop), "noticeItemObj", Badge(tabItems.transform), "showItemAds", ads);
    }

    static ItemGemsShop GemsItem(GameObject g, int bonus)
    {
        return g.Add<ItemGemsShop>("bonus", bonus, "bonusText", Build.Text(g.transform, "Bonus", "", 0, 0.3f), "center", g.transform);
    }

    static void SettingsBoard(Board board, BoardNotice notice, Board processing)
    {
        Transform b = board.transform;
        BoardSettings settings = board.gameObject.Add<BoardSettings>();
        Label(b, "Title", "settings", 0, 4.3f);
        ButtonAvatar sound = Build.Button("Sound", b, -3, 2, settings, "ChangeSound");
        Label(sound.transform, "Label", "sound", 0, 0);
        ButtonAvatar music = Build.Button("Music", b, -1, 2, settings, "ChangeMusic");
        Label(music.transform, "Label", "music", 0, 0);
        Build.Button("Facebook", b, 1, 2, settings, "GoToFacebook", null, "Facebook");
        Label(Build.Button("MoreGame", b, 3, 2, settings, "GoToMoregame").transform, "Label", "moregame", 0, 0);
        Label(Build.Button("Rate", b, -3, 0, settings, "Rate").transform, "Label", "rate", 0, 0);
        Label(Build.Button("Contact", b, -1, 0, settings, "Contact").transform, "Label", "contact", 0, 0);
        Label(Build.Button("Backup", b, 1, 0, settings, "GoToBackup").transform, "Label", "backup", 0, 0);
        Label(Build.Button("Language", b, 3, 0, settings, "GoToLanguage").transform, "Label", "language", 0, 0);

        Board feedback = Build.Board("BoardNoticeFeedback", null, 200, 0);
        Label(feedback.transform, "Text", "feedbackRequest", 0, -2);
        Build.Button("FanPage", feedback.transform, -2, -3, feedback.gameObject.Add<BoardNoticeFeedback>(), "GoToFanPage", null, "Facebook");
        Close(feedback, 2, -3);

        BoardConfirm confirm = ConfirmBoard();
        Build.Set(settings, "boardConfirm", confirm, "boardNotice", notice, "muteSound", Build.Text(sound.transform, "MuteSound", "mute", 0, -0.5f).gameObject,
            "muteMusic", Build.Text(music.transform, "MuteMusic", "mute", 0, -0.5f).gameObject, "boardProfile", ProfileBoard(processing, confirm, notice),
            "boardLanguage", LanguageBoard(), "boardNoticeFeedback", feedback.gameObject);
    }

    static GameObject LanguageBoard()
    {
        Board board = Build.Board("BoardLanguage", null, 200, 0);
        BoardLanguage boardLanguage = board.gameObject.Add<BoardLanguage>();
        Label(board.transform, "Title", "language", 0, -1.5f);
        var buttons = new ButtonSelectLanguage[2];
        for (int i = 0; i < 2; i++)
        {
            Language lang = (Language)i;
            GameObject g = Build.Obj(lang.ToString(), board.transform, 4 * i - 4, -3);
            Build.Text(g.transform, "Label", lang == Language.Viet ? "Tiếng Việt" : "English");
            buttons[i] = g.Add<ButtonSelectLanguage>("language", lang);
            Build.Set(buttons[i], "buttonAvatar", Build.Button(g, boardLanguage, "SelectLanguage", buttons[i]));
        }
        Close(board, 4, -3);
        Build.Set(boardLanguage, "buttonSelectLanguages", buttons);
        return board.gameObject;
    }

    /// <summary>The question board: OK and Cancel each run their answer and close it.</summary>
    static BoardConfirm ConfirmBoard()
    {
        Board board = Build.Board("BoardConfirm", null, 200, 0);
        var confirm = board.gameObject.Add<BoardConfirm>("textDescribe", Build.Text(board.transform, "Describe", "", 0, -2));
        string[] answers = { "OK", "Cancel" };
        for (int i = 0; i < 2; i++)
        {
            ButtonAvatar button = Build.Button(answers[i], board.transform, 4 * i - 2, -3, null, null);
            Label(button.transform, "Label", answers[i].ToLower(), 0, 0);
            Clicks(button, confirm, answers[i], null, board, "Close", null);
        }
        return confirm;
    }

    /// <summary>The board's close button.</summary>
    static void Close(Board board, float x, float y)
    {
        Label(Build.Button("Close", board.transform, x, y, board, "Close").transform, "Label", "close", 0, 0);
    }

    /// <summary>Sets a button's click to call these (target, method, argument) triples in turn.</summary>
    static void Clicks(ButtonAvatar button, params object[] calls)
    {
        var click = new UnityEvent();
        for (int i = 0; i < calls.Length; i += 3) click.AddPersistentListener((Object)calls[i], (string)calls[i + 1], calls[i + 2]);
        Build.Set(button, "onClick", click);
    }

    /// <summary>A text whose LanguageText shows the key's value in the chosen language.</summary>
    static void Label(Transform parent, string name, string key, float x, float y)
    {
        Build.Text(parent, name, "", x, y).gameObject.Add<LanguageText>("key", key);
    }
}
