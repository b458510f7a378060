/*
 * Keeps two counters shown in a UI Text as "current/total". SumNode raises the total as people
 * board, and NodeChange raises the current count as people get off. GetInstance finds the scene's
 * instance on first use and caches it.
 */
using UnityEngine;
using UnityEngine.UI;
public class NodeCalculate : MonoBehaviour
{

    static NodeCalculate _instance;
    int sum = 0;
    public int currnum;
    public Text showtext;

    public static NodeCalculate GetInstance
    {
        get
        {
            if (_instance == null)
                _instance = GameObject.FindObjectOfType<NodeCalculate>();
            return _instance;
        }
    }
    // Use this for initialization
    void Start()
    {
        UpdateShowNode();
    }

    public void SumNode()
    {
        sum++;
        UpdateShowNode();
    }

    public void NodeChange()
    {
        currnum++;
        UpdateShowNode();
    }

    public void UpdateShowNode()
    {
        showtext.text = currnum + "/" + sum;
    }
}
