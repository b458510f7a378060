using UnityEngine;

public class GainCoin : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Spending a negative amount adds coins: num 100 passes -100.
    /// </summary>
    public void DailyGainCoin(int num)
    {
        Main.Sington().SpendCash(-num);
    }

    public void DailyVideoCash(int num)
    {
        Main.Sington().SpendCash(-num);
    }

}
