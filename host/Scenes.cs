// The scenes, which are not written: for each scene name the code loads, the game's root components
// in it, and how a saved scene would fill their fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Host
{
    /// <summary>A root component of a scene and what the scene sets on it.</summary>
    public class Root
    {
        /// <summary>
        /// The component type the row stands for. Build puts it on a new GameObject named after the
        /// type, and RowOf looks rows up by this type alone, so it returns the first matching row
        /// it meets across all scenes.
        /// </summary>
        public Type Type;
        /// <summary>The root object starts inactive.</summary>
        public bool Inactive;
        /// <summary>Not a root: the row only says how the object made for a field of this type is set.</summary>
        public bool InField;
        /// <summary>Plain GameObject fields that start active (the others start closed).</summary>
        public string[] Open = new string[0];
        /// <summary>The length of each array or list field that the code indexes.</summary>
        public Dictionary<string, int> Lengths = new Dictionary<string, int>();
        /// <summary>The assets in list fields, as the scene lists them.</summary>
        public Dictionary<string, Func<Object[]>> Assets = new Dictionary<string, Func<Object[]>>();
        /// <summary>The components that the object of a field carries ("" for the root itself).</summary>
        public Dictionary<string, Type[]> With = new Dictionary<string, Type[]>();
        /// <summary>A field's object whose children carry a component each.</summary>
        public Dictionary<string, Type[]> Child = new Dictionary<string, Type[]>();
        /// <summary>Fields (all items of an array or list) and buttons whose object sits in a group ("a" or "a/b", children of the owner named so, as a panel field of it), not right under the owner.</summary>
        public Dictionary<string, string> Under = new Dictionary<string, string>();
        /// <summary>GameObject fields that hold a prefab (an asset that is instantiated, not an object of the scene).</summary>
        public string[] Prefabs = new string[0];
        /// <summary>
        /// The scene's buttons (a Button field of the root, also FIELD.BUTTON, the object of a panel or
        /// component field, else a new button) wired to a public method of the root, or of another component
        /// ("Method", "Type.Method", with ":ARG" for an int argument).
        /// </summary>
        public Dictionary<string, string> Buttons = new Dictionary<string, string>();
        /// <summary>GameObject fields that are the object of another root of the scene (a panel with its script), or its group of the field's name.</summary>
        public Dictionary<string, Type> Objects = new Dictionary<string, Type>();
        /// <summary>Plain values the scene sets: a field of the root, or FIELD.MEMBER of a made object (FIELD[i].MEMBER in an array).</summary>
        public Dictionary<string, object> Values = new Dictionary<string, object>();

        /// <summary>
        /// Every other member starts empty, so a row given only a type still gets its fields filled
        /// by Fill's default rules, with no values, buttons or groups.
        /// </summary>
        public Root(Type type) { Type = type; }
    }

    /// <summary>
    /// Build turns a scene name into objects. It takes the rows of Table, makes each root, fills
    /// its fields through Fill and Make (which call Carry and FillScript, and so FillAndWire again
    /// for the scripts they make), and wires buttons through Wire. Panels and the prefab counter
    /// live on from one load to the next.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// Each name here has an entry in Table; Build throws for any name that has none.
        /// </summary>
        public static readonly string[] BuildOrder = { "Loading", "Menu", "SelectLevel", "GamePlay", "Online" };

        /// <summary>
        /// Rows marked InField never become roots; RowOf only consults them when a field's object
        /// carries their type. Build makes every root of a scene before it fills any, so a root can
        /// reach another through Objects, "Type.Method" buttons or Make's search whatever their
        /// order. The order still decides which root is filled first, and so which objects Make
        /// finds already made.
        /// </summary>
        public static readonly Dictionary<string, Root[]> Table = new Dictionary<string, Root[]>
        {
            ["Loading"] = new[]
            {
                new Root(typeof(DataSocial)) { Lengths = { ["imagePlane"] = 12, ["imgRank"] = 3 } },
                new Root(typeof(NDatabase)), new Root(typeof(NFacebook)),
                new Root(typeof(com.miralio.sdkminigame.SDKManager)), new Root(typeof(FIRhelper)),
                new Root(typeof(LoadJson)), new Root(typeof(LoadJsonUpgrade)), new Root(typeof(LoadJsonUpgradeItem)),
                new Root(typeof(LoadJsonAchievement)), new Root(typeof(LoadJsonQuest)), new Root(typeof(VipController)), new Root(typeof(SoundController)),
                new Root(typeof(SocialController))
                {
                    With =
                    {
                        ["panelLeaderBoard"] = new[] { typeof(HandlePanelLeaderBoard) }, ["panelChoseShareFeed"] = new[] { typeof(PanelChoseShare) },
                        ["panelShareShootScreen"] = new[] { typeof(PanelShareImage) }, ["panelLoading"] = new[] { typeof(LoadingSocial) },
                    },
                },
                new Root(typeof(HandlePanelLeaderBoard)) { InField = true, Child = { ["content"] = Enumerable.Repeat(typeof(ItemLeaderboardFb), ParaSocial.MAXI_ITEM).ToArray() } },
                new Root(typeof(PanelChoseShare)) { InField = true, Buttons = Calls("shareFacebook=SocialController.ShareFeedFacebook", "shareTwitter=SocialController.ShareFeedTwitter") },
                new Root(typeof(PanelShareImage)) { InField = true, Buttons = Calls("shareImageFacebook=SocialController.ShareImageFacebook", "shareImageTwitter=SocialController.ShareImageTwitter") },
                new Root(typeof(UIPopupOfferController))
                {
                    InField = true,
                    Lengths = { ["listObjectFull"] = 22, ["listObjectOffer"] = 22 }, Buttons = Calls("btnBuy=BuyPack", "btnBuySmall=BuyPack", "btnBuyFull=BuyPack"),
                },
                new Root(typeof(PopupOfferController)) { Assets = { ["levelOffer"] = LevelOffers } },
                new Root(typeof(InAppPurchaseController))
                {
                    Assets = { ["dailyOffer"] = () => new[] { Offer<PowerupPack>(null), Offer<TreasurePack>(null) } },
                },
                new Root(typeof(ALLATRO.Sdk.Services.Ads.AdManager)), new Root(typeof(NAdManager)),
                new Root(typeof(LoadingScreen)),
            },
            ["Menu"] = new[]
            {
                new Root(typeof(NConfigGame)) { Values = IapIds() }, new Root(typeof(com.miralio.sdkminigame.FacebookManager)),
                new Root(typeof(ALLATRO.Sdk.Services.Ads.MoreGameManager)) { Lengths = { ["listAdItem"] = 4 }, Under = { ["listAdItem"] = "panelAd" } },
                new Root(typeof(ALLATRO.Sdk.Services.Ads.MoreGameItem)) { InField = true, Buttons = Calls("btPlay=OpenGame") },
                // Before MenuEventListener, whose timers would otherwise stand for its own.
                new Root(typeof(NSubscriptManager))
                {
                    Values = { ["timer.keyTimmer"] = "TimerVip" }, Under = { ["timer"] = "buttonGet", ["BuyVIP"] = "buttonBuy" }, Buttons = Calls("BuyVIP", "timer.button=GetItem"),
                },
                new Root(typeof(NPopup)) { InField = true, Under = { ["closeVip"] = "mainPanel" }, Buttons = Calls("closeVip=Hide") },
                new Root(typeof(MenuEventListener))
                {
                    Lengths = { ["timer"] = 30, ["mainObject"] = 12, ["mainSpaceShip"] = 12, ["spSpaceShip1"] = 12, ["spSpaceShip2"] = 12, ["listRank"] = 5, ["listSpriteCard"] = 12 },
                    With =
                    {
                        [""] = new[] { typeof(AudioSource) }, ["listGold"] = new[] { typeof(Animator) }, ["listCrystal"] = new[] { typeof(Animator) },
                        ["mainSpaceShip"] = new[] { typeof(Spine.Unity.SkeletonAnimator) }, ["spSpaceShip1"] = new[] { typeof(Spine.Unity.SkeletonAnimator) },
                        ["spSpaceShip2"] = new[] { typeof(Spine.Unity.SkeletonAnimator) }, ["NamePlane"] = new[] { typeof(UnityEngine.UI.Text) },
                        ["btnInfo"] = new[] { typeof(UnityEngine.UI.Image) }, ["btnUnlock"] = new[] { typeof(UnityEngine.UI.Image) },
                    },
                    Child = { ["unlockgems_f"] = new[] { typeof(UnityEngine.UI.Text) } },
                    Objects =
                    {
                        ["panelInfo"] = typeof(PanelInfo), ["panelUpgradeItem"] = typeof(UIUpgradeItem), ["popupRecommend"] = typeof(RecommendControl),
                        ["itemCanvas"] = typeof(UIItemControl), ["showCanvas"] = typeof(ShowCanvas), ["LastUpgradeCanvas"] = typeof(UIUpgradeControl),
                        ["spinWheelObject"] = typeof(SpinWheel),
                    },
                    Under =
                    {
                        ["YesBuy"] = "popupBuyPlane", ["NoBuy"] = "popupBuyPlane", ["YesGoShop"] = "popupNotEnoughBuy", ["NoGoShop"] = "popupNotEnoughBuy",
                        ["btnUnlock"] = "popupUnlockPlane", ["btnClockUnlock"] = "popupUnlockPlane", ["txtTier"] = "cardRequire", ["txtCardRequire"] = "cardRequire",
                        ["watchSpin"] = "popupConfirmSpin", ["txtIndexSpin"] = "iconTimeSpin",
                    },
                    Buttons = Calls("YesBuy", "NoBuy", "YesGoShop", "NoGoShop", "BuyEnergy", "ClickUpRank", "rateApp", "ClickBox", "CloseNotiLock", "planeDetail=PlaneDetailControl.clickDetail", "btnMoreGame=ClickMoreGame",
                        "RankingButton=SocialController.ShowLeaderBoard", "ShareButton=SocialController.ShowChoseShare", "CaptureScreen=SocialController.ShowShareImage",
                        "InviteFriends=SocialController.InviteFriends", "FacebookLogin=SocialController.Login", "LikePage=SocialController.LikePage", "opendFanpage", "ShowSaveGame", "ResolveConflictDataLocal", "ResolveConflictDataRemote", "watchSpin=SpinWheel.WatchVideo"),
                    Values = Enumerable.Range(0, 30).ToDictionary(i => "timer[" + i + "].keyTimmer", i => (object)("TimerGift" + i)),
                },
                new Root(typeof(UIListItem))
                {
                    Lengths = { ["listPackOffer"] = 6 },
                    Buttons = Calls("itemRocket=BuyItemClick:1", "itemSupport=BuyItemClick:2", "itemShield=BuyItemClick:3", "itemX2Gold=BuyItemClick:4",
                        "gold1=BuyGoldClick:1", "gold2=BuyGoldClick:2", "gold3=BuyGoldClick:3", "goldVideo=BuyGoldClick:4",
                        "crystal1=BuyCrystalClick:1", "crystal2=BuyCrystalClick:2", "crystal3=BuyCrystalClick:3", "crystal4=BuyCrystalClick:4",
                        "crystal5=BuyCrystalClick:5", "crystal6=BuyCrystalClick:6", "crystal7=BuyCrystalClick:7", "crystalVideo=BuyCrystalClick:8",
                        "energy1=BuyEnergyClick:1", "energy2=BuyEnergyClick:2", "energy3=BuyEnergyClick:3",
                        "offer1=BuyOfferClick:1", "offer2=BuyOfferClick:2", "offer3=BuyOfferClick:3", "offer4=BuyOfferClick:4",
                        "offer5=BuyOfferClick:5", "offer6=BuyOfferClick:6"),
                },
                new Root(typeof(UIItemControl))
                {
                    Inactive = true,
                    With = new[] { "itemBtn", "comboBtn", "goldBtn", "crystalBtn", "listItem", "listGold", "listCrystal", "listCombo" }.ToDictionary(f => f, f => new[] { typeof(Animator) }),
                    Under = { ["RemoveAdsClick"] = "removeAdsBanner" }, Buttons = Calls("RemoveAdsClick=UIListItem.RemoveAdsClick"),
                },
                new Root(typeof(PanelInfo))
                {
                    Inactive = true, Objects = { ["panelUpgrade"] = typeof(UIUpgradeItem) },
                    Buttons = Calls("upgradeMissile=ShowUpgrade:1", "upgradeSupport=ShowUpgrade:2", "upgradeShield=ShowUpgrade:3", "closeInfo=ClosePopup"),
                },
                new Root(typeof(PlaneDetailControl)) { Inactive = true, Lengths = { ["planes"] = 12, ["indexText"] = 3 }, Buttons = Calls("closeDetail=clickClose") },
                new Root(typeof(UIUpgradeItem)) { Inactive = true },
                new Root(typeof(UIUpgradeBannerControl)) { Inactive = true },
                new Root(typeof(RecommendControl)) { Inactive = true, Objects = { ["popup"] = typeof(RecommendControl) } },
                new Root(typeof(ShowCanvas)) { Inactive = true }, new Root(typeof(RateAppControl)), new Root(typeof(NRateUs)) { Buttons = Calls("RateUs", "MoreApp") },
                new Root(typeof(NReview))
                {
                    Lengths = { ["startList"] = 5 }, With = { ["t_submit"] = new[] { typeof(UnityEngine.UI.Button) } },
                    Values = { ["isTest"] = false, ["counterShow"] = 3, ["timerShow"] = 60, ["t_submit.Button.interactable"] = false },
                    Buttons = Calls("ShowRateUs", "star1=RateStar:1", "star2=RateStar:2", "star3=RateStar:3", "star4=RateStar:4", "star5=RateStar:5", "t_submit=Submit", "GoStore", "Hide"),
                },
                new Root(typeof(NProfileManager)), new Root(typeof(NPopupLeaderBoard)) { Buttons = Calls("Show", "Hide") },
                new Root(typeof(NLeaderBoard)) { Open = new[] { "contentScroll" }, Prefabs = new[] { "prefabItem" }, With = { ["prefabItem"] = new[] { typeof(NFriendPanelTop) } } },
                new Root(typeof(NNofi)) { Values = { ["title"] = "Hi Commander!", ["msg"] = "Get Your Daily FREE Items Now!" } },
                new Root(typeof(TutorialController)),
                new Root(typeof(UITutorialController))
                {
                    Lengths = { ["stepTutorialFirst"] = 1, ["stepTutorialLevel3"] = 3, ["stepTutorialLevel4"] = 1, ["stepTutorialBox"] = 1 },
                    With = new[] { "stepTutorialFirst", "stepTutorialLevel3", "stepTutorialLevel4", "stepTutorialBox" }.ToDictionary(f => f, f => new[] { typeof(UnityEngine.UI.Text), typeof(MultiLanguageTutorial) }),
                    Values =
                    {
                        ["stepTutorialFirst[0].MultiLanguageTutorial.idClass"] = 14, ["stepTutorialLevel3[0].MultiLanguageTutorial.idClass"] = 4,
                        ["stepTutorialLevel3[1].MultiLanguageTutorial.idClass"] = 5, ["stepTutorialLevel3[2].MultiLanguageTutorial.idClass"] = 15,
                        ["stepTutorialLevel4[0].MultiLanguageTutorial.idClass"] = 7, ["stepTutorialBox[0].MultiLanguageTutorial.idClass"] = 1,
                        // The labels' own text, which MultiLanguageTutorial keeps on an English system.
                        ["stepTutorialFirst[0].Text.text"] = "Hello Commander! Nice to meet you!",
                        ["stepTutorialLevel3[0].Text.text"] = "Commander, you can call the support crew! Click here to see the crew.",
                        ["stepTutorialLevel3[1].Text.text"] = "VERY GOOD!\nNow use a missile from the spaceship!\nClick here to use it.",
                        ["stepTutorialLevel3[2].Text.text"] = "A perfect power-up when you need it most. It brings the Commander great power!",
                        ["stepTutorialLevel4[0].Text.text"] = "Commander! Upgrade the spaceship for more power! Kill all the enemies! Defend the galaxy and the earth.",
                        ["stepTutorialBox[0].Text.text"] = "Elite boxes are worth a lot.\nThey hold many more spacecraft cards.\nIf you need more firepower, elite boxes are the way to go.",
                    },
                },
                new Root(typeof(UIUpgradeControl)) { Under = new[] { "animMain", "txtTime", "txtCostSkip", "btnUpgrade", "btnSkip", "btnVideo" }.ToDictionary(f => f, f => "LastUpgradeCanvas") }, new Root(typeof(IndexPlane)), new Root(typeof(IndexPlaneUpdate)),
                new Root(typeof(UpgradeRankController)), new Root(typeof(SpinWheel)) { Inactive = true, Buttons = Calls("spin=Spin") }, new Root(typeof(DailyMission)),
                new Root(typeof(PopupManager)), new Root(typeof(UIShowControl)), new Root(typeof(DialogSocial)),
                new Root(typeof(SlideController)) { With = { [""] = new[] { typeof(ScrollSnapRect) } }, Values = { ["ScrollSnapRect.pageCount"] = 12 } },
                new Root(typeof(NOnOffSound)) { With = { [""] = new[] { typeof(UnityEngine.UI.Button) } }, Values = { ["key"] = "sound" } },
                new Root(typeof(NOnOffMusic)) { With = { [""] = new[] { typeof(UnityEngine.UI.Button) } }, Values = { ["key"] = "music" } },
            },
            ["SelectLevel"] = new[] { new Root(typeof(SelectLevelControl)) { Lengths = { ["levels"] = SelectLevelControl.MAX_LEVEL } }, new Root(typeof(DialogSocial)) },
            ["GamePlay"] = new[]
            {
                new Root(typeof(RateAppControl)), new Root(typeof(PopupManager)), new Root(typeof(DialogSocial)), new Root(typeof(NProfileManager)),
                new Root(typeof(NLeaderBoardTopPanel))
                {
                    Open = new[] { "contentScroll", "facebookLogin" }, Prefabs = new[] { "prefabItem" }, With = { ["prefabItem"] = new[] { typeof(NFriendPanelTop) } },
                    Under = { ["facebookLogin"] = "mainPanel", ["panelHighScore"] = "mainPanel", ["contentScroll"] = "mainPanel/panelHighScore", ["FacebookLogin"] = "mainPanel/facebookLogin", ["topHide"] = "mainPanel" },
                    Buttons = Calls("FacebookLogin", "topHide=Hide"),
                },
                new Root(typeof(WaveManager)),
                new Root(typeof(TrapController))
                {
                    Inactive = true, Lengths = { ["listTrap"] = 2, ["listLaser"] = 1 }, Open = new[] { "listLaser[0]" },
                    Values = { ["speed"] = 1f, ["pos"] = new Vector3(0f, 6f, 0f) },
                },
                new Root(typeof(DailyMissionController)), new Root(typeof(CamiAni)),
                new Root(typeof(CameraShake)) { Values = { ["shakeAmount"] = 0.1f, ["decreaseFactor"] = 1f } },
                new Root(typeof(SkillRankController)) { Buttons = Calls("btnSkill=ClickSkill") },
                new Root(typeof(GameManager)) { With = Prefabs(), Values = PrefabValues() },
                // Before the scripts that read the level it loads.
                new Root(typeof(GamePlayEventListener))
                {
                    Open = new[] { "RightCanvas" }, Lengths = { ["starWin"] = 3 },
                    With =
                    {
                        ["winPopup"] = new[] { typeof(UnityEngine.UI.Button) }, ["losePopup"] = new[] { typeof(UnityEngine.UI.Button) },
                        ["RightCanvas"] = new[] { typeof(ItemController) },
                    },
                    Objects = { ["saveMePanel"] = typeof(SaveMePanelControl), ["pausePanel"] = typeof(PauseControll) },
                    Buttons = Calls("btnPause=PauseClick", "winPopup=HomeClick", "losePopup=HomeClick"),
                },
                new Root(typeof(ItemController))
                {
                    InField = true, Prefabs = new[] { "shot" }, Buttons = Calls("btnRocket=RocketClick", "btnSupport=SupportClick", "btnShield=ShieldClick"),
                },
                new Root(typeof(PathGroup)) { Values = { ["posPathList"] = Enumerable.Range(0, 34).Select(StartPoint).ToArray() } },
                new Root(typeof(MyPlaneController)) { Lengths = { ["bullets"] = 12 } },
                new Root(typeof(SpineCharacter)) { With = { [""] = new[] { typeof(Spine.Unity.SkeletonAnimation), typeof(CircleCollider2D) } } },
                new Root(typeof(WaveEndless))
                {
                    Lengths = { ["enemyList"] = 1, ["boss"] = 4, ["miniBoss"] = 2 }, With = { ["boss"] = new[] { typeof(BossController) } },
                    Values = Enumerable.Range(0, 4).ToDictionary(i => "boss[" + i + "].BossController.bossType", i => (object)(i + 1)),
                },
                new Root(typeof(QuestController)) { Lengths = { ["textQuest"] = 3, ["line"] = 3 } },
                new Root(typeof(SaveMePanelControl))
                {
                    Inactive = true, Objects = { ["plane"] = typeof(MyPlaneController) },
                    With = { ["btnWatchAd"] = new[] { typeof(UnityEngine.UI.Button) } }, Buttons = Calls("btnWatchAd=WatchAds"),
                },
                new Root(typeof(PauseControll))
                {
                    Inactive = true, Buttons = Calls("sound=soundClick", "vibration=vibrationClick"),
                    With = new[] { "sound", "vibration", "leftHand", "rightHand", "controlType1", "controlType2" }.ToDictionary(f => f, f => new[] { typeof(UnityEngine.UI.Image) }),
                },
                new Root(typeof(PlayonlineControl))
                {
                    Prefabs = new[] { "prefabItem" }, With = { ["prefabItem"] = new[] { typeof(ItemOnlineControl) } },
                    Child = { ["pos4online"] = Enumerable.Repeat(typeof(UnityEngine.UI.Image), 4).ToArray() },
                },
                new Root(typeof(ResultOnlineControl))
                {
                    Inactive = true, Prefabs = new[] { "prefabItem" }, With = { ["prefabItem"] = new[] { typeof(ResultItemControl) } },
                    Buttons = Calls("toMenu=onclick:0", "playAgain=onclick:1"),
                },
                new Root(typeof(ItemOnlineControl)) { InField = true, Lengths = { ["spidx"] = 4 } },
                new Root(typeof(ResultItemControl)) { InField = true, Lengths = { ["spidx"] = 3 } },
            }.Concat(Paths()).ToArray(),
            ["Online"] = new[]
            {
                new Root(typeof(com.miralio.sdkminigame.FacebookManager)), new Root(typeof(DialogSocial)),
                new Root(typeof(WaitControl))
                {
                    Lengths = { ["txtlaw"] = 3 }, Prefabs = new[] { "prefabItem" }, Under = { ["container"] = "window/viewport" },
                    With = { ["prefabItem"] = new[] { typeof(UnityEngine.UI.Image), typeof(PlayerItemControl) } },
                },
                new Root(typeof(TopControl))
                {
                    Lengths = { ["txttop"] = 3 },
                    Buttons = Calls("back=onclickBack", "topEvent=onClickTop:0", "topLevel=onClickTop:1", "topRich=onClickTop:2"),
                },
                new Root(typeof(MainOnlineControl))
                {
                    InField = true, Lengths = { ["sparrBet"] = 2, ["arrbtbet"] = 6, ["arrtxtBtplayer"] = 3, ["arrtbtplaer"] = 3 },
                    With = { ["arrbtbet"] = new[] { typeof(UnityEngine.UI.Image) } },
                    Buttons = Calls("btGold=onClickgold", "btCrystal=onClickcrystal", "bet1000=onClickBet:0", "bet2000=onClickBet:1", "bet5000=onClickBet:2",
                        "bet10000=onClickBet:3", "bet20000=onClickBet:4", "bet50000=onClickBet:5", "players2=onnumPlay:0", "players4=onnumPlay:1",
                        "players10=onnumPlay:2", "play=onClickPlay"),
                },
                new Root(typeof(GoldControl)) { InField = true, Buttons = Calls("buyGold1=clickItem:1", "buyGold2=clickItem:2", "buyGold3=clickItem:3", "goldVideo=clickItem:4", "closeGold=clickClose") },
                new Root(typeof(CrystalControl)) { InField = true, Buttons = Calls("buyCrystal1=clickItem:1", "buyCrystal2=clickItem:2", "buyCrystal3=clickItem:3", "crystalVideo=clickItem:4", "closeCrystal=clickClose") },
                new Root(typeof(RankControl)) { InField = true, Under = { ["container"] = "viewport" }, Prefabs = new[] { "prefabItem" }, With = { ["prefabItem"] = new[] { typeof(RankItemControl) } } },
                new Root(typeof(RankItemControl)) { InField = true, Lengths = { ["spidx"] = 3 } },
                new Root(typeof(PlayerItemControl)) { InField = true, Lengths = { ["spPlane"] = 12, ["spbgitem"] = 2 }, Under = { ["name"] = "info" } },
            },
        };

        /// <summary>
        /// The level offers in the order of the indexes PopupOfferController gives them (0 the
        /// one-time purchase, 1 x2 gold, 2 five planes, 3 and 4 paid with gold...).
        /// </summary>
        static Object[] LevelOffers()
        {
            // The index of each entry matters, so repeated packs keep their own slots. Each Offer
            // call makes a fresh asset, so the two PackPhoenix1 entries are separate objects with
            // the same sku and text. There are 22 entries.
            return new Object[]
            {
                Offer<PackOneTimePurchase>("GOLD, MISSILES AND NIGHTMARE CARDS"), Offer<PackX2Gold>("X2 GOLD"), Offer<PackUnlock5>("UNLOCK 5 SPACESHIPS"),
                Offer<PackPhoenix1>("UNLOCK PHOENIX"), Offer<PackPhoenix1>("UNLOCK PHOENIX"), Offer<PackUnlockAll8>("5 SPACESHIPS AT LEVEL 8"),
                Offer<PackGold1>("+10000 GOLD"), Offer<PackGem2>("+2000 CRYSTALS"), Offer<PackGold2>("+20000 GOLD"), Offer<PackGoldX5Item>("+25000 GOLD AND 5 OF EACH ITEM"),
                Offer<PackGold6>("+500000 GOLD"), Offer<PackGold4>("+100000 GOLD"), Offer<PackGold3>("+30000 GOLD"), Offer<PackGold5>("+250000 GOLD"),
                Offer<PackGem5>("+5000 CRYSTALS"), Offer<PackSharpBlade2>("SHARP BLADE AT LEVEL 2"), Offer<PackStarfall5>("STARFALL AT LEVEL 5"),
                Offer<PackNightmare4>("NIGHTMARE AT LEVEL 5"), Offer<PackThunder8>("THUNDERSTORM AT LEVEL 7"), Offer<PackNightmare4>("NIGHTMARE AT LEVEL 5"),
                Offer<PackPhoenix8>("PHOENIX AT LEVEL 8"), Offer<PackPhoenix8>("PHOENIX AT LEVEL 8"),
            };
        }

        /// <summary>An offer asset with its store sku (named after the pack), its text and three hours to run.</summary>
        static DailyOffer Offer<T>(string info) where T : DailyOffer, new()
        {
            // The sku is the pack's type name in lower case after a fixed prefix: PackX2Gold gets
            // "com.galaxy.shooter.packx2gold", and the asset's name is "PackX2Gold".
            var offer = new T { name = typeof(T).Name, sku = "com.galaxy.shooter." + typeof(T).Name.ToLowerInvariant() };
            // Only LevelOffer packs take the text and the time. The dailyOffer packs pass null,
            // and if they are not LevelOffers the argument is never read.
            if (offer is LevelOffer level)
            {
                level.infoPackage = info;
                // 3 * 3600 gives 10800, three hours counted in seconds.
                level.time = 3 * 3600;
            }
            // Returned as DailyOffer so that the arrays and asset lists can hold packs of
            // different types.
            return offer;
        }

        /// <summary>GameManager's prefabs, each with the script its pool hands out.</summary>
        static Dictionary<string, Type[]> Prefabs()
        {
            // The keys are names of GameManager fields. The row uses this as its With, so Carry
            // adds the listed scripts to the object that Fill makes for each of those fields.
            var prefabs = new Dictionary<string, Type[]>
            {
                ["enemy"] = new[] { typeof(EnemyControl) }, ["stone"] = new[] { typeof(StoneController) }, ["subBoss1"] = new[] { typeof(NPCMain1Controll) }, ["subBoss2"] = new[] { typeof(NPCMain1Controll) },
                ["scoreAdded"] = new[] { typeof(ShowScoreText) }, ["gold"] = new[] { typeof(CoinEffControl) }, ["noti"] = new[] { typeof(TestEffText) },
            };
            // The three explosions share one script; PrefabValues tells them apart through
            // typeExplosion.
            foreach (string name in new[] { "explosionFix1", "explosionFix2", "explosionE01" }) prefabs[name] = new[] { typeof(ExplosionControl) };
            // Makes captian1 to captian5, each with the same captain script; the spelling follows
            // the field names.
            for (int i = 1; i <= 5; i++) prefabs["captian" + i] = new[] { typeof(R_CaptianControl) };
            // Makes core1 to core3; each also gets a Rigidbody2D next to its script.
            for (int i = 1; i <= 3; i++) prefabs["core" + i] = new[] { typeof(CoreController), typeof(Rigidbody2D) };
            // Rows hold this dictionary by reference, so each call gives GameManager's row its own
            // copy.
            return prefabs;
        }

        /// <summary>Which pool each pooled prefab goes back to.</summary>
        static Dictionary<string, object> PrefabValues()
        {
            // Keys read FIELD.SCRIPT.MEMBER, because Carry passes the field name plus the added
            // type's name to SetValues. For example, "stone.StoneController.speed" sets speed 1.5
            // on the StoneController that Carry adds to the stone object.
            var values = new Dictionary<string, object>
            {
                ["explosionFix1.ExplosionControl.typeExplosion"] = 1, ["explosionFix2.ExplosionControl.typeExplosion"] = 2, ["explosionE01.ExplosionControl.typeExplosion"] = 3,
                ["stone.StoneController.speed"] = 1.5f,
            };
            // The captain type matches the name's number: captian3 gets captianType 3.
            for (int i = 1; i <= 5; i++) values["captian" + i + ".R_CaptianControl.captianType"] = i;
            // Likewise core2 gets typeCore 2.
            for (int i = 1; i <= 3; i++) values["core" + i + ".CoreController.typeCore"] = i;
            // Each key matches a prefab that Prefabs gives a script, so each value lands on a
            // component that exists.
            return values;
        }

        /// <summary>The start points of PathGroup: above the screen, across it.</summary>
        static Vector3 StartPoint(int index) { return new Vector3(-2f + index % 5, 6f, 0f); }

        /// <summary>
        /// The iTween paths that WaveEndless names, each straight down the screen from its start point:
        /// Path{type} for a one-lane type (8 to 23), Path{type}-{lane} for the lanes of types 1 to 7; then
        /// the captains' ways in from the spawner and their ways out (PathNN-xEnd).
        /// </summary>
        static IEnumerable<Root> Paths()
        {
            // The StartPoint index just before each lane type's first lane. Lane n of a type uses
            // index offset + n, so type 3 lane 1 uses index 7, and its x is -2 + 7 % 5 = 0.
            var offsets = new Dictionary<int, int> { [1] = 0, [2] = 2, [3] = 6, [4] = 9, [5] = 12, [6] = 14, [7] = 16 };
            // How many lanes each of types 1 to 7 has; any type missing here gets a single path.
            var lanes = new Dictionary<int, int> { [1] = 2, [2] = 4, [3] = 3, [4] = 3, [5] = 2, [6] = 2, [7] = 2 };
            // Keyed by iTween path name, with each entry becoming its own iTweenPath root below.
            var paths = new Dictionary<string, Vector3[]>();
            // Types 1 to 23 cover both the laned types and the single-lane ones.
            for (int type = 1; type <= 23; type++)
            {
                // A single-lane type uses index type + 10: type 8 gives 18, so x = -2 + 18 % 5 =
                // 1, and type 23 gives 33, also x = 1. A laned type gets one path per lane: type 2
                // lane 4 is "Path2-4" at index 2 + 4 = 6, so x = -1.
                if (!lanes.ContainsKey(type)) paths["Path" + type] = Down(StartPoint(18 + type - 8).x);
                else for (int lane = 1; lane <= lanes[type]; lane++) paths["Path" + type + "-" + lane] = Down(StartPoint(offsets[type] + lane).x);
            }
            // Path24 has a single node, at the middle of the screen's upper part.
            paths["Path24"] = new[] { new Vector3(0f, 3f, 0f) };
            // Its way out runs straight down from x = 0.
            paths["Path24End"] = Down(0f);
            // Lanes 1 and 2 mirror each other: Path25 lanes stop at x = ±1.5, and Path27 has only
            // ways out, at x = ±3.
            foreach (int lane in new[] { 1, 2 })
            {
                paths["Path25-" + lane] = new[] { new Vector3(lane == 1 ? -1.5f : 1.5f, 3f, 0f) };
                paths["Path25-" + lane + "End"] = Down(lane == 1 ? -1.5f : 1.5f);
                paths["Path27-" + lane + "End"] = Down(lane == 1 ? -3f : 3f);
            }
            // Three lanes at x = 2 * (lane - 2), which is -2, 0 and 2.
            foreach (int lane in new[] { 1, 2, 3 })
            {
                // A way in of one node, level with the top of the Down paths.
                paths["Path26-" + lane] = new[] { new Vector3(2f * (lane - 2), 3f, 0f) };
                // Its way out starts from the same x, so the captain leaves straight down from
                // where it stopped.
                paths["Path26-" + lane + "End"] = Down(2f * (lane - 2));
            }
            // Each path becomes a root row, not InField, so Build makes one iTweenPath object per
            // path. SetValues gives it pathName and the nodes as a list, which are assigned
            // unconverted.
            return paths.Select(p => new Root(typeof(iTweenPath)) { Values = { ["pathName"] = p.Key, ["nodes"] = p.Value.ToList() } });
        }

        /// <summary>
        /// Two nodes from y = 3 down to y = -7 at a fixed x; the y of 6 in StartPoint is not used
        /// here.
        /// </summary>
        static Vector3[] Down(float x) { return new[] { new Vector3(x, 3f, 0f), new Vector3(x, -7f, 0f) }; }

        /// <summary>Buttons named after the method they call, or "NAME=CALL".</summary>
        static Dictionary<string, string> Calls(params string[] calls)
        {
            // "YesBuy" has no '=', so both the key and the value are "YesBuy". "btnBuy=BuyPack"
            // gives the key btnBuy and the value BuyPack. Several buttons may share one method,
            // but a repeated button name makes ToDictionary throw.
            return calls.ToDictionary(c => c.Split('=')[0], c => c.Split('=').Last());
        }

        /// <summary>The store ids of NConfigGame, as the Menu scene sets them.</summary>
        static Dictionary<string, object> IapIds()
        {
            // Each id names a NConfigGame field once "IAP_ID_" is put before it.
            var ids = new[] { "pack1Coin", "pack2Coin", "pack3Coin", "pack4Coin", "hc1Coin", "hc2Coin", "hc3Coin", "hc4Coin", "BOX3", "Subscription" };
            // For example, "hc1Coin" sets IAP_ID_hc1Coin to "com.galaxy.shooter.hc1coin": the id
            // is lower-cased, but the field name keeps its case.
            return ids.ToDictionary(id => "IAP_ID_" + id, id => (object)("com.galaxy.shooter." + id.ToLowerInvariant()));
        }

        /// <summary>The plain GameObject fields filled in the scenes so far: the panels and popups.</summary>
        public static readonly List<GameObject> Panels = new List<GameObject>();

        /// <summary>
        /// A type from this assembly, like any MonoBehaviour subclass, counts as a script whose own
        /// fields get filled.
        /// </summary>
        static readonly Assembly game = typeof(Constants).Assembly;
        /// <summary>Counts the prefabs made, so that each scene load has its own.</summary>
        static int prefabsMade;

        /// <summary>Creates the scene's roots inactive, fills their fields, then activates them.</summary>
        public static void Build(string scene)
        {
            // Panels outlives scene loads; destroyed objects test false, so entries left over from
            // an unloaded scene are dropped first.
            Panels.RemoveAll(p => !p);
            // An unknown name throws here, before any object is made.
            if (!Table.TryGetValue(scene, out Root[] roots)) throw new ArgumentException("No scene named " + scene);
            // Roots are collected so that all of them exist before any is filled.
            var made = new List<(Component, Root)>();
            // The managers that Loading keeps are made at its first load only.
            foreach (Root root in roots.Where(r => !r.InField && !(scene == "Loading" && Object.FindObjectsOfType(r.Type, true).Any())))
            {
                // The object is named after its type, which is the name Player's click and trigger
                // commands look for.
                var go = new GameObject(root.Type.Name);
                // Kept off until the last loop, so no root runs while its fields are still empty
                // or its peers are missing.
                go.SetActive(false);
                // Added while the object is off, so the component waits on the switch-on in
                // Build's last loop.
                Component component = go.AddComponent(root.Type);
                // The empty field name applies the row's With[""] to the root itself:
                // MenuEventListener, for example, gets an AudioSource.
                Carry(go, "", root);
                made.Add((component, root));
            }
            // Filled only after every root of the scene exists, so lookups of other roots by type
            // find them whatever the row order.
            foreach (var (component, root) in made) FillAndWire(component, root);
            // Rows marked Inactive stay off, as closed panels, until game code opens them.
            foreach (var (component, root) in made)
                if (!root.Inactive) component.gameObject.SetActive(true);
        }

        /// <summary>
        /// Walks the type and its base types while they are game types or MonoBehaviour subclasses;
        /// MonoBehaviour itself passes neither test, so the walk stops there. DeclaredOnly keeps
        /// each level's fields from repeating. A field is kept when public or marked
        /// SerializeField, unless it is hidden, marked NonSerialized or readonly.
        /// </summary>
        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && (t.Assembly == game || t.IsSubclassOf(typeof(MonoBehaviour))); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(HideInInspector)) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly)
                        yield return f;
        }

        /// <summary>A button of the scene whose click calls a method of the root, as a saved scene's listener does.</summary>
        static void Wire(Component root, string name, string call, Root spec)
        {
            // "onClickBet:3" splits into a method and the number 3.
            // "SocialController.ShowLeaderBoard" splits its first part into a type and a method.
            string[] parts = call.Split(':');
            string[] names = parts[0].Split('.');
            // Another type is looked up by its plain name in the game assembly, and the first
            // object of it, inactive ones included, becomes the target. If none exists, First
            // throws.
            object target = names.Length == 1 ? root : Object.FindObjectsOfType(game.GetType(names[0]), true).First();
            // Only public methods are found by this name.
            MethodInfo method = target.GetType().GetMethod(names[names.Length - 1]);
            object field = root;
            // "timer.button" walks the field timer, then that object's field button, through
            // public fields. A null anywhere on the way leaves field null.
            foreach (string part in name.Split('.')) field = field?.GetType().GetField(part)?.GetValue(field);
            // A component field stands for its GameObject.
            GameObject go = field as GameObject ?? (field as Component)?.gameObject;
            // Without an object from the fields, a new one named after the button is made in its
            // Under group: BuyVIP goes under buttonBuy.
            if (!go)
            {
                go = new GameObject(name);
                go.transform.SetParent(Group(root.transform, name, spec), false);
            }
            // An object that already has a Button, such as one added through With, keeps it, so
            // values set on it earlier still hold.
            UnityEngine.UI.Button button = go.GetComponent<UnityEngine.UI.Button>() ?? go.AddComponent<UnityEngine.UI.Button>();
            var onClick = button.onClick;
            // With an argument, the method has to take one int and return nothing, or
            // CreateDelegate throws.
            if (parts.Length > 1)
            {
                var callWithNumber = (Action<int>)Delegate.CreateDelegate(typeof(Action<int>), target, method);
                // The number is parsed at each click: "bet5000=onClickBet:2" calls onClickBet(2).
                onClick.AddListener(() => callWithNumber(int.Parse(parts[1])));
            }
            else onClick.AddListener((UnityEngine.Events.UnityAction)Delegate.CreateDelegate(typeof(UnityEngine.Events.UnityAction), target, method));
        }

        /// <summary>Adds the components and the child that the scene gives the object of a field.</summary>
        static void Carry(GameObject go, string name, Root spec)
        {
            // "timer[3]" becomes "timer", so a With or Child entry for an array field applies to
            // every item.
            string field = name.Split('[')[0];
            // Types the object already has are skipped, so Carry run twice on one object adds
            // nothing new.
            if (spec.With.TryGetValue(field, out Type[] types))
                foreach (Type type in types)
                    if (!go.GetComponent(type))
                    {
                        Component added = go.AddComponent(type);
                        FillScript(added);
                        // The value path is the field path plus the type name: for
                        // "stepTutorialLevel3[1]" and MultiLanguageTutorial it is
                        // "stepTutorialLevel3[1].MultiLanguageTutorial", which picks up idClass 5.
                        SetValues(added, (name == "" ? "" : name + ".") + type.Name, spec);
                    }
            // Each entry in the Child array makes one child with that component.
            if (spec.Child.TryGetValue(field, out Type[] childTypes))
                for (int i = 0; i < childTypes.Length; i++)
                {
                    // A single child takes the field's name plus "Text" (for example,
                    // "unlockgems_fText"); several are numbered, such as "content[0]".
                    var child = new GameObject(childTypes.Length == 1 ? field + "Text" : field + "[" + i + "]");
                    child.transform.SetParent(go.transform, false);
                    FillScript(child.AddComponent(childTypes[i]));
                }
        }

        /// <summary>Where the object of a field sits: under the owner, or in a group of it the row names.</summary>
        static Transform Group(Transform owner, string name, Root spec)
        {
            // The exact name is tried first, then the name without its index, so "listAdItem[2]"
            // uses listAdItem's group "panelAd". A name with no entry stays right under the owner.
            if (!spec.Under.TryGetValue(name, out string path) && !spec.Under.TryGetValue(name.Split('[')[0], out path)) return owner;
            // "mainPanel/panelHighScore" first finds or makes mainPanel under the owner, then
            // panelHighScore under mainPanel.
            foreach (string group in path.Split('/'))
            {
                // Only direct children are searched, so later fields with the same group land in
                // the same object.
                Transform found = owner.Cast<Transform>().FirstOrDefault(t => t.name == group);
                if (!found)
                {
                    found = new GameObject(group).transform;
                    found.SetParent(owner, false);
                }
                owner = found;
            }
            return owner;
        }

        /// <summary>Fills an outside or game script's fields as its row says (or as a row of its own), and wires its buttons.</summary>
        static void FillScript(Component made)
        {
            // Components that are neither game types nor MonoBehaviour subclasses are left as they
            // were made.
            Type type = made.GetType();
            if (type.Assembly != game && !type.IsSubclassOf(typeof(MonoBehaviour))) return;
            // The row is found by type alone, so a script made for a field gets the same values
            // and buttons wherever it sits.
            FillAndWire(made, RowOf(type));
        }

        /// <summary>The row of a type in any scene, or an empty one.</summary>
        static Root RowOf(Type type)
        {
            // A type with rows in several scenes gets the first one found. A type with no row gets
            // an empty one, which fills its fields by the default rules only.
            return Table.Values.SelectMany(r => r).FirstOrDefault(r => r.Type == type) ?? new Root(type);
        }

        static void FillAndWire(Component component, Root spec)
        {
            // Fields are filled before buttons are wired, so Wire can reuse the objects they hold
            // instead of making new ones.
            Fill(component, spec);
            foreach (var wired in spec.Buttons) Wire(component, wired.Key, wired.Value, spec);
        }

        /// <summary>Sets the plain values the scene gives an object (its members, by path from the root).</summary>
        static void SetValues(Object target, string path, Root spec)
        {
            // Only keys exactly one segment past the prefix apply. With path "timer",
            // "timer.keyTimmer" is set on the object made for timer, while the root (prefix "")
            // takes only keys without a dot, such as "isTest".
            string prefix = path == "" ? "" : path + ".";
            foreach (var value in spec.Values.Where(v => v.Key.StartsWith(prefix) && !v.Key.Substring(prefix.Length).Contains('.')))
            {
                string member = value.Key.Substring(prefix.Length);
                // A key that names neither a field nor a property makes GetProperty return null,
                // and the SetValue call throws.
                if (target.GetType().GetField(member) is FieldInfo field) field.SetValue(target, value.Value);
                else target.GetType().GetProperty(member).SetValue(target, value.Value);
            }
        }

        static void Fill(Component owner, Root spec)
        {
            // Values set first on the root are plain data; the loop below does not replace
            // non-object fields.
            SetValues(owner, "", spec);
            foreach (FieldInfo f in SerializedFields(owner.GetType()))
            {
                Type type = f.FieldType;
                object value = f.GetValue(owner);
                // A field with no length entry gets 0, so only objects already present are kept.
                spec.Lengths.TryGetValue(f.Name, out int length);
                if (type.IsArray && Fillable(type.GetElementType()))
                {
                    var old = value as Array;
                    // The array never shrinks: 12 wanted with 3 present gives 12, and nothing
                    // wanted with 5 present stays at 5.
                    var array = Array.CreateInstance(type.GetElementType(), Math.Max(length, old?.Length ?? 0));
                    for (int i = 0; i < array.Length; i++)
                        array.SetValue(i < old?.Length && old.GetValue(i) is Object o && o ? o : Make(type.GetElementType(), f.Name + "[" + i + "]", owner, spec), i);
                    f.SetValue(owner, array);
                }
                else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                {
                    // A null list is created first, so the list always ends up set.
                    var list = (IList)(value ?? Activator.CreateInstance(type));
                    // The assets are added on each Fill, after any items the list already holds.
                    if (spec.Assets.TryGetValue(f.Name, out Func<Object[]> assets)) foreach (Object asset in assets()) list.Add(asset);
                    // Then the list is padded up to its length with made items, but only when the
                    // item type is fillable.
                    for (int i = list.Count; i < length && Fillable(type.GetGenericArguments()[0]); i++)
                        list.Add(Make(type.GetGenericArguments()[0], f.Name + "[" + i + "]", owner, spec));
                    f.SetValue(owner, list);
                }
                else if (spec.Prefabs.Contains(f.Name))
                {
                    // The counter goes up on each load, giving a new path such as
                    // "Prefabs/NLeaderBoard/prefabItem/7". The cast throws if what is loaded is
                    // not a GameObject.
                    var prefab = (GameObject)Resources.Load("Prefabs/" + owner.GetType().Name + "/" + f.Name + "/" + ++prefabsMade);
                    Carry(prefab, f.Name, spec);
                    // A field of a component type gets that component from the prefab, which Carry
                    // may just have added.
                    f.SetValue(owner, type == typeof(GameObject) ? prefab : (object)prefab.GetComponent(type));
                }
                else if (type == typeof(GameObject) && spec.Objects.TryGetValue(f.Name, out Type script))
                {
                    // The first object of the script, inactive ones included, that Build has
                    // already made; First throws if there is none.
                    Transform other = ((Component)Object.FindObjectsOfType(script, true).First()).transform;
                    Root otherSpec = RowOf(script);
                    // If the other root's row groups any field under this field's name, the panel
                    // is that group rather than the root. MenuEventListener's LastUpgradeCanvas,
                    // for example, is UIUpgradeControl's group of that name.
                    string grouped = otherSpec.Under.FirstOrDefault(u => u.Value == f.Name).Key;
                    GameObject panel = grouped == null ? other.gameObject : Group(other, grouped, otherSpec).gameObject;
                    // A group made this way starts closed, like other panels; a whole root keeps
                    // its own active state.
                    if (grouped != null) panel.SetActive(false);
                    // Panels lists each panel once, however many fields point to it.
                    if (!Panels.Contains(panel)) Panels.Add(panel);
                    f.SetValue(owner, panel);
                }
                else if (Fillable(type) && !(value is Object existing && existing))
                {
                    // Fields that already hold a live object keep it, so a value put there earlier
                    // stays.
                    f.SetValue(owner, Make(type, f.Name, owner, spec));
                }
                else if (value == null && type.IsClass && type.IsDefined(typeof(SerializableAttribute)) && type != typeof(string) && type.GetConstructor(Type.EmptyTypes) != null)
                {
                    // Plain serializable classes with a parameterless constructor get a new
                    // instance when null, so their members can be read right away.
                    f.SetValue(owner, Activator.CreateInstance(type));
                }
            }
        }

        static bool Fillable(Type type)
        {
            // Game ScriptableObjects and other game assets are not fillable, so they arrive only
            // through Assets, while outside asset types are made blank.
            return typeof(Object).IsAssignableFrom(type) && !type.IsAbstract && (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) || type.Assembly != game);
        }

        static Object Make(Type type, string name, Component owner, Root spec)
        {
            if (type == typeof(GameObject))
            {
                // A group that a field of the owner was put in before is this panel.
                Transform parent = Group(owner.transform, name, spec);
                var panel = parent.Cast<Transform>().FirstOrDefault(t => t.name == name)?.gameObject ?? new GameObject(name);
                // Active only when the row opens it, as RightCanvas is opened, and otherwise
                // closed, even when it was found already made.
                panel.SetActive(spec.Open.Contains(name));
                panel.transform.SetParent(parent, false);
                // Carry runs after the panel is placed, so the components it adds sit on the
                // object in its final place.
                Carry(panel, name, spec);
                Panels.Add(panel);
                return panel;
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                // Outside of arrays, a script field shares the scene's existing object of that
                // type, if there is one, instead of making its own, while array items always get
                // new objects.
                bool script = type.Assembly == game || type.IsSubclassOf(typeof(MonoBehaviour));
                if (script && !name.Contains('[') && Object.FindObjectsOfType(type, true).FirstOrDefault() is Component found) return found;
                var child = new GameObject(name);
                child.transform.SetParent(Group(owner.transform, name, spec), false);
                // A Transform field gets the new child's own transform, since no second Transform
                // can be added.
                Component made = typeof(Transform).IsAssignableFrom(type) ? child.transform : child.AddComponent(type);
                Carry(child, name, spec);
                FillScript(made);
                // Values come last, so they override what FillScript set from the type's own row.
                SetValues(made, name, spec);
                return made;
            }
            // Any other Object type, such as an asset, is made blank through a constructor that
            // may be non-public, and named after the field.
            var blank = (Object)Activator.CreateInstance(type, true);
            blank.name = name;
            return blank;
        }
    }
}
