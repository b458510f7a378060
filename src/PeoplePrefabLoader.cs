/*
 * Hands out random NPC prefabs without repeats within a round. Student and teacher picks each move
 * the prefab to a used list. When a pool empties, its used list is poured back in to start a new
 * round.
 */
using UnityEngine;
using System.Collections.Generic;
// 通过预制件路径 获取NPC
public class PeoplePrefabLoader : MonoBehaviour
{
    public List<DancePeople> dancePeoplePrefabList_Student = new List<DancePeople>();
    public List<DancePeople> dancePeoplePrefabList_Mother = new List<DancePeople>();
    public List<DancePeople> dancePeoplePrefabList_Father = new List<DancePeople>();
    public List<DancePeople> dancePeoplePrefabList_Teacher = new List<DancePeople>();
    public List<DancePeople> usedDancePeoplePrefabList = new List<DancePeople>();

    public List<DancePeople> usedTeacherPrefabList = new List<DancePeople>();
    //随机获取人
    public DancePeople RandomDancePeoplePrefab()
    {
        DancePeople nowPrefab = null;
        // Refill before drawing. The two lists together must hold at least one prefab, or the
        // modulo below divides by zero.
        if (dancePeoplePrefabList_Student.Count < 1)
        {
            dancePeoplePrefabList_Student.AddRange(usedDancePeoplePrefabList);  
            usedDancePeoplePrefabList.Clear();
        }

        // The draw below Count*100 is taken modulo Count; for example, 4 prefabs map 0–399 onto
        // 0–3.
        nowPrefab = dancePeoplePrefabList_Student[Random.Range(0, dancePeoplePrefabList_Student.Count * 100) % dancePeoplePrefabList_Student.Count];
        usedDancePeoplePrefabList.Add(nowPrefab);
        dancePeoplePrefabList_Student.Remove(nowPrefab);
        return nowPrefab;
    }
    //随机获取老师
    public DancePeople RandomTeacherPrefab()
    {
        DancePeople nowPrefab = null;
        // Teachers recycle through their own used list, kept separate from the students' list.
        if (dancePeoplePrefabList_Teacher.Count < 1)
        {
            dancePeoplePrefabList_Teacher.AddRange(usedTeacherPrefabList);
            usedTeacherPrefabList.Clear();
        }

        nowPrefab = dancePeoplePrefabList_Teacher[Random.Range(0, dancePeoplePrefabList_Teacher.Count * 100) % dancePeoplePrefabList_Teacher.Count];
        usedTeacherPrefabList.Add(nowPrefab);
        dancePeoplePrefabList_Teacher.Remove(nowPrefab);
        return nowPrefab;
    }
}
