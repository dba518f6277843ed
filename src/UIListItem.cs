using UnityEngine;
using UnityEngine.UI;
using ALLATRO.Sdk.Services.Ads;
#if UNITY_ANDROID
using UnityEngine.Purchasing;
#endif
public class UIListItem : MonoBehaviour
{
    public static UIListItem instance;
    public Sprite enableBtn;
    public Sprite disableBtn;

    public Image buyShield;
    public Image buySupport;
    public Image buyRocket;
    public Image buyX2Gold;
    public Image buy40;
    public Image buy70;
    public Image buy100;

    public Text totalShield;
    public Text totalSupport;
    public Text totalRocket;

    public GameObject popupSuccess;
    public GameObject popupSuccess10;

    public Text txtSuccessContent;
    public Text txtSuccessContent10;

    public Button okSuccess;
    public Button okSuccess10;
    public Button okNotEnough;
    public GameObject popupNotEnough;

    public Text buyCrystal1;
    public Text buyCrystal2;
    public Text buyCrystal3;

    public Text buyEnergy1;
    public Text buyEnergy2;
    public Text buyEnergy3;

    public Text buyGold1;
    public Text buyGold2;
    public Text buyGold3;

    public Text buyItemRocket, buyItemSupport, buyItemShield, buyItemX2;

    public Text buyOffer1;
    public Text buyOffer2;
    public Text buyOffer3;
    public Text buyOffer6;

    public GameObject[] listPackOffer;
    int costItemRocket = 10;
    int costItemSupport = 10;
    int costItemShield = 10;

    int costGold1 = 40;
    int costGold2 = 70;
    int costGold3 = 100;

    int costItemX2Coin = 35;

    public RectTransform contentCrystal;
    public GameObject reduce10Percent;

    void Awake ()
    {
        instance = this;
        okNotEnough.onClick.AddListener (delegate {
            OkNotEnough ();
        });
        okSuccess.onClick.AddListener (delegate {
            OkSuccess ();
        });
        okSuccess10.onClick.AddListener (delegate {
            OkSuccess ();
        });
        buyOffer1.text =  InAppPurchaseController.instance.txtOneTimePurchase;
        buyOffer2.text =  InAppPurchaseController.instance.txtPack_x2Gold;
        buyOffer3.text =  InAppPurchaseController.instance.txtPack_Unlock5;
        buyOffer6.text = InAppPurchaseController.instance.textCombo6;
    }

    void ActivePackOffer (GameObject packOffer, int indexActive, int indexPurchased)
    {
        if (indexActive < 2 || indexPurchased == 1) {
            packOffer.SetActive (false);
        } else {
            packOffer.SetActive (true);
        }
    }

    public void CheckWasBuyOffer ()
    {
        ActivePackOffer (listPackOffer [0], PopupOfferController.instance.GetOfferActived (0), PopupOfferController.instance.GetOfferPurchased (0));
        ActivePackOffer (listPackOffer [1], PopupOfferController.instance.GetOfferActived (1), PopupOfferController.instance.GetOfferPurchased (1));
        ActivePackOffer (listPackOffer [2], PopupOfferController.instance.GetOfferActived (2), PopupOfferController.instance.GetOfferPurchased (2));
        ActivePackOffer (listPackOffer [3], PopupOfferController.instance.GetOfferActived (3), PopupOfferController.instance.GetOfferPurchased (3));
        ActivePackOffer (listPackOffer [4], PopupOfferController.instance.GetOfferActived (4), PopupOfferController.instance.GetOfferPurchased (4));
        ActivePackOffer (listPackOffer [5], PopupOfferController.instance.GetOfferActived (5), PopupOfferController.instance.GetOfferPurchased (5));
    }

    void OnEnable ()
    {
        PopupOfferController.instance.CheckListIndex ();
        PopupOfferController.instance.CheckTimeOffer ();
        CheckEnableButton ();
        CheckWasBuyOffer ();
        SocialController.instance.uiLevelOffer.CheckShowBtnOffer ();
    }

    public void ShowReduce10 ()
    {
        if (Constants.isReduce10Percent) {
            reduce10Percent.SetActive (true);
        } else {
            reduce10Percent.SetActive (false);
        }
    }

    public void CheckEnableButton ()
    {
        if (Constants.lastCrystal < costItemRocket) {
            buyShield.sprite = disableBtn;
            buyRocket.sprite = disableBtn;
            buySupport.sprite = disableBtn;
            buyX2Gold.sprite = disableBtn;
        }
        if (Constants.lastCrystal >= costItemRocket && Constants.lastCrystal < costItemX2Coin) {
            buyShield.sprite = enableBtn;
            buySupport.sprite = enableBtn;
            buyRocket.sprite = enableBtn;
            buyX2Gold.sprite = disableBtn;
        }
        if (Constants.lastCrystal >= costItemX2Coin) {
            buyShield.sprite = enableBtn;
            buySupport.sprite = enableBtn;
            buyRocket.sprite = enableBtn;
            buyX2Gold.sprite = enableBtn;
        }

        if (Constants.lastCrystal < costGold1) {
            buy40.sprite = disableBtn;
            buy70.sprite = disableBtn;
            buy100.sprite = disableBtn;
        }
        if (Constants.lastCrystal >= costGold1 && Constants.lastCrystal < costGold2) {
            buy40.sprite = enableBtn;
            buy70.sprite = disableBtn;
            buy100.sprite = disableBtn;
        }
        if (Constants.lastCrystal >= costGold2 && Constants.lastCrystal < costGold3) {
            buy40.sprite = enableBtn;
            buy70.sprite = enableBtn;
            buy100.sprite = disableBtn;
        }
        if (Constants.lastCrystal >= costGold3) {
            buy40.sprite = enableBtn;
            buy70.sprite = enableBtn;
            buy100.sprite = enableBtn;
        }

        totalShield.text = "Total " + Constants.totalShieldClick.ToString ();
        totalSupport.text = "Total " + Constants.totalSupportClick.ToString ();
        totalRocket.text = "Total " + Constants.totalRocketClick.ToString ();
    }

    public void SetCost ()
    {
        if (!Constants.isReduce10Percent) {
            reduce10Percent.SetActive (false);
            costItemRocket = 10;
            costItemSupport = 10;
            costItemShield = 10;

            costGold1 = 40;
            costGold2 = 70;
            costGold3 = 100;

            costItemX2Coin = 35;
        } else {
            reduce10Percent.SetActive (true);
            costItemRocket = 9;
            costItemSupport = 9;
            costItemShield = 9;

            costGold1 = 36;
            costGold2 = 63;
            costGold3 = 90;

            costItemX2Coin = 30;
        }

        buyGold1.text = costGold1.ToString ();
        buyGold2.text = costGold2.ToString ();
        buyGold3.text = costGold3.ToString ();

        buyItemRocket.text = costItemRocket.ToString ();
        buyItemSupport.text = costItemSupport.ToString ();
        buyItemShield.text = costItemShield.ToString ();
        buyItemX2.text = costItemX2Coin.ToString ();
    }

    public void BuyItemClick (int id)
    {
        switch (id) {
        case 1:
            if (Constants.lastCrystal >= costItemRocket) {
                com.miralio.sdkminigame.SDKManager.instance.LogScreenGoogleAnalytics ("Buy 10 Missiles pack");
                Constants.lastCrystal.Value -= costItemRocket;
                Constants.totalRocketClick.Value += 3;
                Constants.SetRocket(Constants.totalRocketClick);

                Constants.SaveCrystal ();

                MenuEventListener.instance.UpdateText ();

                DialogSocial.instance.ShowDialog("3 MISSILES SUCCESSFULLY RECEIVED !");
                Constants.isReduce10Percent = false;
                SetCost ();
                CheckEnableButton();
            } else {
                popupNotEnough.SetActive(true);
            }                
            break;
        case 2:
            if (Constants.lastCrystal >= costItemSupport) {
                com.miralio.sdkminigame.SDKManager.instance.LogScreenGoogleAnalytics ("Buy 10 Supports pack");
                Constants.lastCrystal.Value -= costItemSupport;
                Constants.totalSupportClick.Value += 3;
                Constants.SetSupport(Constants.totalSupportClick);

                Constants.SaveCrystal ();
                MenuEventListener.instance.UpdateText ();

                Constants.isReduce10Percent = false;
                SetCost ();
                CheckEnableButton ();
                DialogSocial.instance.ShowDialog("3 GALACTIC CREWS SUCCESSFULLY RECEIVED !");
            } else {
                popupNotEnough.SetActive(true);
            }          
            break;
        case 3:
            if (Constants.lastCrystal >= costItemShield) {
                com.miralio.sdkminigame.SDKManager.instance.LogScreenGoogleAnalytics ("Buy 10 Shields pack");
                Constants.lastCrystal.Value -= costItemShield;

                Constants.totalShieldClick.Value += 3;
                Constants.SetShield(Constants.totalShieldClick);

                Constants.SaveCrystal ();
                MenuEventListener.instance.UpdateText ();

                Constants.isReduce10Percent = false;
                SetCost ();
                CheckEnableButton ();

                DialogSocial.instance.ShowDialog("3 SHIELDS SUCCESSFULLY RECEIVED !");
            } else {
                popupNotEnough.SetActive(true);
            }          
            break;
        case 4:
            if (Constants.lastCrystal >= costItemX2Coin) {
                com.miralio.sdkminigame.SDKManager.instance.LogScreenGoogleAnalytics ("Buy x2 Golds pack");
                Constants.lastCrystal.Value -= costItemX2Coin;
                Constants.SaveCrystal ();

                Constants.isX2Coin = true;
                Constants.currentTimeX2Coin += 12 * 3600; // 12h
                Constants.SetTimeX2Coin(Constants.currentTimeX2Coin);
                MenuEventListener.instance.UpdateText();

                Constants.isReduce10Percent = false;

                SetCost();
                CheckEnableButton();

                DialogSocial.instance.ShowDialog("X2 GOLDS IN 12H SUCCESSFULLY RECEIVED !");
            } else {
                popupNotEnough.SetActive(true);
            }          
            break;
        }
    }

    void OnDisable ()
    {
        popupSuccess.SetActive (false);
    }

    void OkSuccess ()
    {
        popupSuccess.SetActive (false);
        popupSuccess10.SetActive (false);
        if (MenuEventListener.instance.panelOnlineGift.activeInHierarchy) {
            MenuEventListener.instance.panelOnlineGift.SetActive (false);
        }
    }

    void OkNotEnough ()
    {
        popupNotEnough.SetActive (false);
    }

    public void BuyEnergyClick (int id)
    {
        Debug.Log (id);
        if (id == 1) {
            InAppPurchaseController.instance.BuyEnergy1 ();
        }
        if (id == 2) {
            InAppPurchaseController.instance.BuyEnergy2 ();
        }
        if (id == 3) {
            InAppPurchaseController.instance.BuyEnergy3 ();
        }
    }

    public void BuyCrystalClick (int id)
    {
        if (id == 1) {
            NIAPController.Singleton.RequestBuyItem (0);
        }
        if (id == 2) {
            NIAPController.Singleton.RequestBuyItem (1);
        }
        if (id == 3) {
            NIAPController.Singleton.RequestBuyItem (2);
        }
        if (id == 4) {
            NIAPController.Singleton.RequestBuyItem (3);
        }
        if (id == 5) {
            NIAPController.Singleton.RequestBuyItem (4);
        }
        if (id == 6) {
            NIAPController.Singleton.RequestBuyItem (5);
        }
        if (id == 7) {
            NIAPController.Singleton.RequestBuyItem (6);
        }
        if (id == 8) {
            NAdManager.Instance.ShowAdRewardUnity (GetReward);
        }
    }

    void GetReward ()
    {
        Constants.AddCrystal (5);
        Constants.SaveCrystal ();
        MenuEventListener.instance.UpdateText ();
        DialogNoticeControl.show ("Free", "You have run out of times watch video");
    }

    public void BuyGoldClick (int id)
    {
        if (id == 1) {
            if (Constants.GetCrystal () >= costGold1) {
                com.miralio.sdkminigame.SDKManager.instance.LogScreenGoogleAnalytics ("Buy 5000 Gold pack");
                Constants.AddCrystal (-costGold1);
                Constants.SaveCrystal ();

                Constants.AddCoin (5000);
                Constants.SaveCoin ();

                MenuEventListener.instance.UpdateText ();

                Constants.isReduce10Percent = false;
                SetCost ();
                CheckEnableButton ();

                DialogSocial.instance.ShowDialog("5000 GOLD SUCCESSFULLY RECEIVED !");
            } else {
                popupNotEnough.SetActive(true);
            }        
        }
        if (id == 2) {
            if (Constants.GetCrystal () >= costGold2) {
                com.miralio.sdkminigame.SDKManager.instance.LogScreenGoogleAnalytics ("Buy 10000 Gold pack");
                Constants.AddCrystal (-costGold2);
                Constants.SaveCrystal ();

                Constants.AddCoin (10000);
                Constants.SaveCoin ();

                MenuEventListener.instance.UpdateText ();

                Constants.isReduce10Percent = false;
                SetCost ();
                CheckEnableButton ();

                DialogSocial.instance.ShowDialog("10000 GOLD SUCCESSFULLY RECEIVED !");
            } else {
                popupNotEnough.SetActive(true);
            }          
        }
        if (id == 3) {
            if (Constants.GetCrystal () >= costGold3) {
                com.miralio.sdkminigame.SDKManager.instance.LogScreenGoogleAnalytics ("Buy 15000 Gold pack");
                Constants.AddCrystal (-costGold3);
                Constants.SaveCrystal ();

                Constants.AddCoin (15000);
                Constants.SaveCoin ();

                MenuEventListener.instance.UpdateText ();

                Constants.isReduce10Percent = false;
                SetCost ();
                CheckEnableButton ();

                DialogSocial.instance.ShowDialog("15000 GOLD SUCCESSFULLY RECEIVED !");
            } else {
                popupNotEnough.SetActive(true);
            }          
        }

        if (id == 4) {
            com.miralio.sdkminigame.SDKManager.instance.LogScreenGoogleAnalytics ("ads_show_get_gold");
            if (FIRhelper.Instance.checkCountShowGiftRcvCrystal () > 0) {
                AdManager.Instance.showCircleReward ((int value) => {
                    FIRhelper.Instance.subCountShowGiftRcvCrystal ();
                    Constants.AddCoin (400);
                    Constants.SaveCoin ();
                    MenuEventListener.instance.UpdateText ();
                });
            } else {
                DialogNoticeControl.show ("Free", "You have run out of times watch video");
            }
        }
    }

    public void BuyOfferClick (int id)
    {
        if (id == 1) {
            PopupOfferController.instance.levelOfferPackage = PopupOfferController.instance.levelOffer [0];
            PopupOfferController.instance.BuyPackage ();
        }
        if (id == 2) {
            PopupOfferController.instance.levelOfferPackage = PopupOfferController.instance.levelOffer [1];
            PopupOfferController.instance.BuyPackage ();
        }
        if (id == 3) {
            PopupOfferController.instance.levelOfferPackage = PopupOfferController.instance.levelOffer [2];
            PopupOfferController.instance.BuyPackage ();
        }
        if (id == 4) {
            if (Constants.GetGold () >= 300000) {
                Constants.AddCoin (-300000);
                Constants.SaveCoin ();
                Constants.SetLockPlane (11, 1);
                DialogSocial.instance.ShowDialog("UNLOCK SPACESHIP SUCCESSFUL!");
            }
        }
        if (id == 5) {
            if (Constants.GetGold () >= 200000) {
                Constants.AddCoin (-200000);
                Constants.SaveCoin ();
                Constants.SetLockPlane (10, 1);
                DialogSocial.instance.ShowDialog("UNLOCK SPACESHIP SUCCESSFUL!");
            }
        }
        if (id == 6) {
            PopupOfferController.instance.levelOfferPackage = PopupOfferController.instance.levelOffer [5];
            PopupOfferController.instance.BuyPackage ();
        }
    }

    public void RemoveAdsClick ()
    {
        InAppPurchaseController.instance.BuyRemoveAds ();
    }
}
