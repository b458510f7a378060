/*
 * Saves the chosen control type in PlayerPrefs under "CtrlType" and shows only the matching marker
 * in yess. Each Choose method stores its index and then refreshes.
 */
using UnityEngine;
public class CtrlChoose : MonoBehaviour
{
    public GameObject[] yess;
    public int nowChoose;
    // Use this for initialization
    void Start()
    {
        nowChoose = PlayerPrefs.GetInt("CtrlType", 0);
        Freash();
    }

    //更新UIdisp
    void Freash()
    {
        for (int i = 0; i < yess.Length; i++)
        {
            yess[i].SetActive(false);
        }
        // The saved index must fall within yess, and Choose1 to Choose3 write 0 to 2.
        yess[nowChoose].SetActive(true);

    }

    public void Choose1()
    {

        nowChoose = 0;
        PlayerPrefs.SetInt("CtrlType", nowChoose);

        Freash();
    }
    public void Choose2()
    {

        nowChoose = 1;
        PlayerPrefs.SetInt("CtrlType", nowChoose);
        Freash();
    }
    public void Choose3()
    {

        nowChoose = 2;
        PlayerPrefs.SetInt("CtrlType", nowChoose);
        Freash();
    }
   
}
