/*
 * Holds the player's star balance: it reads the "starsBank" key at Start, writes it back after
 * each purchase, shows it as "Stars N", and on Wrong turns the label red for 0.3 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarsBank : MonoBehaviour
{
    public Text starsBankText;
    public int starsBank;

    void Start()
    {
        starsBank = PlayerPrefs.GetInt("starsBank");
        starsBankText.text = "Stars " + starsBank;
    }

    public void StarsBankMinus(int price)
    {
        starsBank -= price;
        PlayerPrefs.SetInt("starsBank", starsBank);
        starsBankText.text = "Stars " + starsBank;
    }

    public void Wrong()
    {
        starsBankText.color = new Color(1, 0, 0, 1);
        Invoke("WrongEnd", 0.3F);
    }

    void WrongEnd()
    {
        starsBankText.color = new Color(1, 1, 1, 1);
    }
}
