/*
 * Drives one tile of the skin shop. When it is created, it takes its skin index from the creator's
 * counter, prices the skin at 25 stars per index and shows either the skin sprite (owned) or the
 * price (not owned). Ownership is stored in PlayerPrefs under "skinBuy" plus the index. A tap buys
 * the skin if there are enough stars, selects an owned skin and reloads scene 0, or otherwise
 * plays the failure feedback.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BuyUI : MonoBehaviour
{
    public AudioSource buyAS;
    public AudioSource wrongAS;
    public Flash Flash;
    public StarsBank StarsBank;

    public MainCamera MainCamera;
    public SkinsList SkinsList;
    public int price;
    public int skinNumb;
    public BuyUICreator BuyUICreator;
    public Image skinImage;
    public Text priceText;

    void Awake()
    {
        PlayerPrefs.SetInt("skinBuy" + 0, 1);
        // This is read in Awake, which runs inside the creator's Instantiate call, so the value is
        // that loop's current index; for example, index 3 costs 75.
        skinNumb = BuyUICreator.i;
        price = 25 * BuyUICreator.i;
        skinImage.sprite = SkinsList.skinSprite[skinNumb];
        priceText.text = "" + price;
        if ( PlayerPrefs.GetInt("skinBuy" + skinNumb) == 1 || skinNumb == 0 )
        {
            Buy1();
        }
        else if ( PlayerPrefs.GetInt("skinBuy" + skinNumb) == 0 )
        {
            Buy0();
        }
    }

    void Start()
    {
        priceText.color = MainCamera.newColor;
    }

    void Buy0()
    {
        skinImage.enabled = false;
        priceText.enabled = true;
    }

    void Buy1()
    {
        skinImage.enabled = true;
        priceText.enabled = false;
    }

    void RunSceneTable()
    {
        SceneManager.LoadScene(0);
    }
    
    public void BuyUITap()
    {
        if ( StarsBank.starsBank >= price && PlayerPrefs.GetInt("skinBuy" + skinNumb) == 0 )
        {
            Buy1();
            PlayerPrefs.SetInt("skinBuy" + skinNumb, 1);
            buyAS.Play();
            MainCamera.ColorChange();
            priceText.color = MainCamera.newColor;
            StarsBank.StarsBankMinus(price);
        }
        else if ( PlayerPrefs.GetInt("skinBuy" + skinNumb) == 1)
        {
            PlayerPrefs.SetInt("ballSkin", skinNumb);
            Invoke("RunSceneTable", 0.2F);
            Flash.FlashMakeUpOnly();
            GameObject.Find("buttonAS").GetComponent<AudioSource>().Play();
        }
        else
        {
            StarsBank.Wrong();
            wrongAS.Play();
        }
    }
}
