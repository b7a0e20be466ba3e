/*
 * Keeps the player's balance in PlayerPrefs under "PL_Money" and shows the money screen when
 * enabled in an online game; a button deducts an amount only if the balance covers it, records
 * that amount as text, and closes the screen.
 */
using UnityEngine;

public class Money_handler : MonoBehaviour
{
    public static Money_handler instance;

    public GameObject MoneyScreen;    
    public string Game_Money;
    void Awake()
    {
        instance = this;
    }
    void OnEnable()
    {
        if(Handler_forMul.instance.GameType == "Online")
        {
            MoneyScreen.SetActive(true);
        }       
    }

    public void Btn_pressed(int Deduct_amt)
    {
        int amt = PlayerPrefs.GetInt("PL_Money");
        // A short balance changes nothing and leaves the screen open, so a balance of 50 with 100
        // to deduct stays at 50.
        if(amt >= Deduct_amt)
        {
            amt -= Deduct_amt;
            PlayerPrefs.SetInt("PL_Money",amt); 
            Game_Money = Deduct_amt.ToString();
            Disable_amount_Screen();        
        }   
    }
    public void Player_wins_amount(int Credit_amount)
    {      
        int amt = PlayerPrefs.GetInt("PL_Money");
        amt += Credit_amount;
        PlayerPrefs.SetInt("PL_Money",amt); 
    }
    public void Disable_amount_Screen()
    {
        MoneyScreen.SetActive(false);
    }
}
