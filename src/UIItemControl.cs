/*
 * Drives the shop screen. It caches Animators for four tab buttons and their lists, wires the
 * button listeners in Start, and opens a tab by playing the move animations over a shared
 * background, then closes it with the idle animations. Enabling the screen refreshes offer, cost,
 * VIP and one-time-purchase state through other singletons, and disabling it hides the item and
 * combo lists. Purchases go to InAppPurchaseController, and the free button trades a rewarded ad
 * for crystals. The handlers that open a tab or start a purchase do nothing while isClick is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIItemControl : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so the most recently awakened instance replaces any earlier one.
	/// </summary>
	public static UIItemControl instance;

	public GameObject listItem;
	public GameObject listGold;
	public GameObject listCrystal;

	public GameObject listCombo;

	[HideInInspector]
	public Animator animListItem;
	[HideInInspector]
	public Animator animListGold;
	[HideInInspector]
	public Animator animListCrystal;

	[HideInInspector]
	public Animator animListCombo;

	public Button itemBtn;
	public Button goldBtn;
	public Button crystalBtn;

	public Button freeBtn;
	public Button comboBtn;
	public Button vipBtn;
	public Button btnOneTimePurchase;

	[HideInInspector]
	public Animator animItemBtn;
	[HideInInspector]
	public Animator animGoldBtn;
	[HideInInspector]
	public Animator animCrystalBtn;
	[HideInInspector]
	public Animator animComboBtn;

	public Text totalShield;
	public Text totalSupport;
	public Text totalRocket;

	public GameObject bgShop;
	
	public Button ClosePopup1;
	public Button ClosePopup2;
	public Button ClosePopup3;
	public Button ClosePopup4;

	public GameObject textShop;

	public GameObject removeAdsBanner;

	public Text buyVip;
	public Text buyRemoveAds;
	public Text buyOneTimePurchase;

	public GameObject bgBlackVip;

	public GameObject popUpOneTimePurchase;

	/// <summary>
	/// Blocks ItemClick, GoldClick, CrystalClick, FreeClick, ComboClick, VipClick and
	/// OneTimePurchaseClick while true. It is set true by OnMouseButtonDown and back to false by
	/// OnMouseUp.
	/// </summary>
	private bool isClick;

	void Awake() {
		instance = this;

		// Needs the AdManager and DataSocial singletons to exist already, since it reads and
		// writes both.
		CheckRemoveAds();

		animItemBtn = itemBtn.GetComponent<Animator> ();
		animComboBtn = comboBtn.GetComponent<Animator> ();
		animGoldBtn = goldBtn.GetComponent<Animator> ();
		animCrystalBtn = crystalBtn.GetComponent<Animator> ();

		animListItem = listItem.GetComponent<Animator> ();
		animListGold = listGold.GetComponent<Animator> ();
		animListCrystal = listCrystal.GetComponent<Animator> ();
		animListCombo = listCombo.GetComponent<Animator> ();

		// Labels are copied once from InAppPurchaseController, so its instance must be set before
		// this Awake runs. Later label changes there are not picked up here.
		buyVip.text = InAppPurchaseController.instance.textVip;
		buyRemoveAds.text = InAppPurchaseController.instance.textRemoveAds;
		buyOneTimePurchase.text = InAppPurchaseController.instance.txtOneTimePurchase;
	}

	/// <summary>
	/// Syncs three stores of the remove-ads flag. A saved RemoveAds above 0 marks the ad manager as
	/// purchased. A purchased ad manager then writes 1 to DataSocial and PlayerPrefs. Only after
	/// that does DataSocial decide whether the banner is hidden. For example, a purchase flagged in
	/// AdManager while RemoveAds is still 0 ends with RemoveAds at 1 and the home banner hidden.
	/// </summary>
	public void CheckRemoveAds() {
		if (PlayerPrefs.GetInt("RemoveAds", 0 ) > 0) {
			ALLATRO.Sdk.Services.Ads.AdManager.Instance.isAdsPurchased = true;
		}

		if (ALLATRO.Sdk.Services.Ads.AdManager.Instance.isAdsPurchased)
		{
			DataSocial.instance.SetIsRemoveAds (1);
			PlayerPrefs.SetInt ("RemoveAds", 1);
		}

		if (DataSocial.instance.GetIsRemoveAds () > 0) {
			removeAdsBanner.SetActive(false);
			ALLATRO.Sdk.Services.Ads.AdManager.Instance.HideBanner (AdBanner.HOME);
		} else {
			removeAdsBanner.SetActive(true);
		}
	}

	void OnEnable() {
		MenuEventListener.instance.btnMarket.gameObject.SetActive(false);

		PopupOfferController.instance.CheckListIndex ();
		PopupOfferController.instance.CheckTimeOffer ();

		// Any nonzero one-time-purchase value hides the offer popup. A zero leaves the popup's
		// active state as it was.
		if (Constants.GetOneTimePurchase () != 0) {
			popUpOneTimePurchase.SetActive (false);
		}

		UIListItem.instance.CheckEnableButton ();

		UIListItem.instance.ShowReduce10 ();
		UIListItem.instance.SetCost ();

		MenuEventListener.instance.spinWheel.gameObject.SetActive(false);

		if (RecommendControl.instance != null) {
			RecommendControl.instance.CheckShowVideo ();
		}

		textShop.SetActive (true);

		MenuEventListener.instance.isShowPopupItem = false;
		// Gold and crystal lists stay active while the shop is open and only animate in and out.
		// Item and combo lists are switched on by their own click handlers.
		listGold.SetActive (true);
		listCrystal.SetActive (true);

		CheckBuyVip ();
	}

	public void CheckBuyVip(){
		if (Constants.GetVip() == 1)
		{
			bgBlackVip.SetActive (true);
		}
		else
		{
			bgBlackVip.SetActive (false);
		}
	}

	/// <summary>
	/// Hides the item and combo lists so that they start closed the next time the shop is enabled.
	/// </summary>
	void OnDisable() {
		MenuEventListener.instance.btnMarket.gameObject.SetActive(false);
		textShop.SetActive (false);
		listItem.SetActive (false);
		listCombo.SetActive (false);
	}

	void Start () {
		// Start runs once per component, so re-enabling the shop does not add these listeners a
		// second time.
		itemBtn.onClick.AddListener (() => ItemClick ());
		goldBtn.onClick.AddListener (() => GoldClick ());
		crystalBtn.onClick.AddListener (() => CrystalClick ());
		freeBtn.onClick.AddListener (() => FreeClick ());
		comboBtn.onClick.AddListener (() => ComboClick ());
		vipBtn.onClick.AddListener (() => VipClick ());
		btnOneTimePurchase.onClick.AddListener (() => OneTimePurchaseClick ());

		ClosePopup1.onClick.AddListener (() => CloseItem ());
		ClosePopup2.onClick.AddListener (() => Close2 ());
		ClosePopup3.onClick.AddListener (() => Close3 ());
		ClosePopup4.onClick.AddListener (() => CloseCombo ());

	}

	public void CloseItem() {
		animItemBtn.Play ("ShopTabIdie");
		animListItem.Play ("ListItemShopIdie");

		bgShop.SetActive (false);
		MenuEventListener.instance.isShowPopupItem = false;

		listItem.SetActive (false);
	}

	/// <summary>
	/// Unlike CloseItem and CloseCombo, this leaves its list active and only plays the idle
	/// animation, which matches OnEnable keeping the gold list on.
	/// </summary>
	void Close2() {
		animGoldBtn.Play ("ShopTabIdie");
		animListGold.Play ("ListItemShopIdie");

		bgShop.SetActive (false);
		MenuEventListener.instance.isShowPopupItem = false;

	}

	void Close3() {
		animCrystalBtn.Play ("ShopTabIdie");
		animListCrystal.Play ("ListItemShopIdie");

		bgShop.SetActive (false);
		MenuEventListener.instance.isShowPopupItem = false;

	}

	public void CloseCombo() {
		animComboBtn.Play ("ShopTabIdie");
		animListCombo.Play ("ListItemShopIdie");

		bgShop.SetActive (false);
		listCombo.SetActive (false);
		MenuEventListener.instance.isShowPopupItem = false;
	}

	public void ItemClick() {
		if (!isClick) {
			listItem.SetActive (true);
			animItemBtn.Play ("ShopTabMove");
			animListItem.Play ("ListItemShopMove");

			bgShop.SetActive (true);

			// Records which top tab is open. ComboClick sets no such value.
			Constants.TypeTabTop = RewardedAdsType.ENERGY;

			MenuEventListener.instance.isShowPopupItem = true;

		}
	}

	public void GoldClick() {
		print ("GoldClick");

		if (!isClick) {
			animGoldBtn.Play ("ShopTabMove");
			animListGold.Play ("ListItemShopMove");

			bgShop.SetActive (true);

			Constants.TypeTabTop = RewardedAdsType.GOLD;

			MenuEventListener.instance.isShowPopupItem = true;

		}
	}

	public void CrystalClick() {

		print ("CrystalClick");

		if (!isClick) {
			animCrystalBtn.Play ("ShopTabMove");
			animListCrystal.Play ("ListItemShopMove");

			bgShop.SetActive (true);

			Constants.TypeTabTop = RewardedAdsType.CRYSTAL;

			MenuEventListener.instance.isShowPopupItem = true;

		}
	}


	/// <summary>
	/// The ad is offered only while the video counter is above zero. On the ad callback, the
	/// counter is decremented, 2 crystals are added and saved, and the menu text is refreshed; the
	/// callback's int argument is ignored. At a counter of 0, a notice is shown instead.
	/// </summary>
	public void FreeClick() {
		if (!isClick) {
			if (FIRhelper.Instance.checkCountShowGiftRcvCrystal() > 0)
			{
				ALLATRO.Sdk.Services.Ads.AdManager.Instance.showCircleReward((int value) =>
					{
						FIRhelper.Instance.subCountShowGiftRcvCrystal();
						Constants.AddCrystal (2);
						Constants.SaveCrystal ();
						MenuEventListener.instance.UpdateText ();
					}
				);
			}

			else {
				DialogNoticeControl.show("Free", "You have run out of times watch video");
			}
			
		}
	}

	public void ComboClick() {
		if (!isClick) {
			listCombo.SetActive (true);
			animComboBtn.Play ("ShopTabMove");
			animListCombo.Play ("ListItemShopMove");

			bgShop.SetActive (true);

			MenuEventListener.instance.isShowPopupItem = true;

			// Refreshes the combo list's offer state each time the tab opens.
			UIListItem.instance.CheckWasBuyOffer ();
		}
	}

	public void VipClick() {
		if (!isClick) {
			InAppPurchaseController.instance.BuyVip ();
		}
	}


	public void OneTimePurchaseClick() {
		if (!isClick) {
			InAppPurchaseController.instance.BuyPackOneTimePurchase ();
		}
	}

	/// <summary>
	/// Returns all four tabs to idle and hides the background, but unlike CloseItem and CloseCombo
	/// it deactivates no list.
	/// </summary>
	public void GetDefault() {
		bgShop.SetActive (false);

		animGoldBtn.Play ("ShopTabIdie");
		animListGold.Play ("ListItemShopIdie");

		animItemBtn.Play ("ShopTabIdie");
		animListItem.Play ("ListItemShopIdie");

		animCrystalBtn.Play ("ShopTabIdie");
		animListCrystal.Play ("ListItemShopIdie");

		animComboBtn.Play ("ShopTabIdie");
		animListCombo.Play ("ListItemShopIdie");

		MenuEventListener.instance.isShowPopupItem = false;

	}

	public void ChangeText() {
		// Builds labels such as "Total 3" by concatenating each click counter onto the prefix.
		totalShield.text = "Total " + Constants.totalShieldClick;
		totalSupport.text = "Total " + Constants.totalSupportClick;
		totalRocket.text = "Total " + Constants.totalRocketClick;
	}

	void OnMouseButtonDown() {
		isClick = true;
	}

	void OnMouseUp() {
		isClick = false;
	}

}
