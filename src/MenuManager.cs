/*
 * Menu-scene hub. Gems and level-1 stars are exposed as static properties that notify subscribers,
 * and it also runs the purchase flow. The static members all go through This, which is set in
 * Awake, so callers use them from Start onward. Subscribing assigns the value to itself, which
 * pushes the current figure to every subscriber.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {
    static MenuManager This = null;
    System.Action<int> onChangeGems;
    System.Action<int> onChangeStars;

    [SerializeField]
    Board processing;

    void Awake() {
        This = this;
    }

    void Start() {
        AudioManager.PlayMusicStatic("MenuMusic");
    }

    public static void AddEventOnChangeGems(System.Action<int> action) {
        This.onChangeGems += action;
        Gems = Gems;
    }
    public static int Gems {
        get {
            return StaticData.Gems;
        } set {
            // Subscribers are notified before the new gem value is written to storage.
            if (This.onChangeGems != null) {
                This.onChangeGems(value);
            }
            StaticData.Gems = value;
        }
    }

    public static void AddEventOnChangeStars(System.Action<int> action) {
        This.onChangeStars += action;
        StarsLevel1 = StarsLevel1;
    }
    /// <summary>
    /// The setter only notifies listeners. It stores nothing, because the getter always recomputes
    /// the total from StaticData.
    /// </summary>
    public static int StarsLevel1 {
        get {
            return StaticData.GetStars(1);
        } set {
            if (This.onChangeStars != null) {
                This.onChangeStars(value);
            }
        }
    }

    public void BackToHome() {
        LoadingManager.LoadScene("GameStart");
    }

    public static void BuyProduct(string id, Purchaser.EventDelegate onComplete) {
        // The processing board is closed on both paths; after a purchase reports back, onComplete
        // runs first.
        This.processing.Open(() => {
            if (Purchaser.instance != null) {
                Purchaser.instance.BuyProductID(id, (string productID) => {
                    if(onComplete != null) {
                        onComplete(productID);
                    }
                    This.processing.Close();
                });
            } else {
                This.processing.Close();
            }
        });
    }
}
