using UnityEngine;

public class Main_Manager : MonoBehaviour
{
    //Main manager instance, set on awake
    public static Main_Manager instance;

    //Player money, set from inspector
    public int money;

    void Awake()
    {
        instance = this;
    }

    //Whether the money covers the price
    public bool RequestMoney(int price)
    {
        return money >= price;
    }

    //Taking the price off the money
    public void ReduceMoney(int price)
    {
        money -= price;
    }
}
