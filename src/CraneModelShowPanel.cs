/*
 * Shows crane model previews in a panel. Outside a game, it loads one preview for each level key
 * containing ConstructionCrane, tints the unfinished ones black, and shows one at a time, paged
 * with the left and right buttons. In a game, it shows only the current level's model. OnShow
 * alternates between the panel's show and hide tweens.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using milaTor.Widget;
using GameDataEditor;

public class CraneModelShowPanel : MonoBehaviour
{
    public int nowModel;
    public int allModel;

    public Transform modelSpace;
    public bool inGame;
    public GameObject rightButton;
    public GameObject leftButton;
    public List<GameObject> modelShows = new List<GameObject>();
    public bool isShow = true;

    // Use this for initialization
    void Start()
    {
        if (!inGame)
        {
            List<string> list = GDEDataExtensions.GetKeysList<GDELevelDataData>();
            List<string> goodsCarLevel = new List<string>();
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Contains("ConstructionCrane"))
                {
                    goodsCarLevel.Add(list[i]);
                }
            }
            allModel = goodsCarLevel.Count;

            for (int i = 0; i < goodsCarLevel.Count; i++)
            {
                // Each prefab is loaded from Resources under CraneBoxPrefab by the level's
                // viewPath, and index i in modelShows matches the ith crane level key.
                GameObject go = Instantiate(Resources.Load("CraneBoxPrefab/" + Main.Sington().GetNowModeLevelData(goodsCarLevel[i]).viewPath)) as GameObject;
                go.transform.SetParent(modelSpace, false);
                modelShows.Add(go);

                if (!Main.Sington().GetNowModeLevelData(goodsCarLevel[i]).isCompleted)
                {
                    MeshRenderer[] rs = go.GetComponentsInChildren<MeshRenderer>();
                    for (int j = 0; j < rs.Length; j++)
                    {
                        // Renderer.material gives each renderer its own material copy, so
                        // blackening one preview leaves the shared asset unchanged.
                        rs[j].material.SetColor("_Color", Color.black);
                    }
                }

            }
            // FreshPage needs at least one crane level; with none, modelShows[0] is out of range.
            FreshPage();
        }
        else
        {
            GameObject go = Instantiate(Resources.Load("CraneBoxPrefab/" + Main.Sington().GetNowModeData().nowLevelData.viewPath)) as GameObject;
            go.transform.SetParent(modelSpace, false);
        }
    }

    public void OnLeft()
    {
        if (!rightButton.activeSelf)
        {
            rightButton.SetActive(true);
        }

        // Stepping below zero clamps back to 0 and hides the left button; the right button is
        // shown again first.
        nowModel--;

        if (nowModel < 0)
        {
            nowModel = 0;
            leftButton.SetActive(false);
        }
        FreshPage();
    }

    public void OnRight()
    {
        if (!leftButton.activeSelf)
        {
            leftButton.SetActive(true);
        }

        nowModel++;
        // With allModel 3, stepping from index 2 to 3 clamps back to 2 and hides the right button.
        if (nowModel == allModel)
        {
            nowModel -= 1;
            rightButton.SetActive(false);
        }
        FreshPage();
    }

    public void FreshPage()
    {
        for (int i = 0; i < modelShows.Count; i++)
        {
            modelShows[i].gameObject.SetActive(false);
        }
        modelShows[nowModel].gameObject.SetActive(true);
    }

    public void OnShow()
    {
        if (isShow)
        {
            UITween.ShowTween("CraneModelPanel");
            isShow = false;
        }
        else
        {
            UITween.HideTween("CraneModelPanel");
            isShow = true;
        }

    }
}
