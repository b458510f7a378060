/*
 * Spawns NPC cars on Curvy spline roads. In the editor, the CreatPoint menu places trigger prefabs
 * along every child spline at fixed spacing, each pointing down the road and holding its target
 * segment. At runtime the road splines are hidden after 0.1 s and spawning is allowed after 1 s;
 * trigger points then call CreatCar, which prunes destroyed cars and instantiates a random prefab
 * while under maxNpc.
 */
using UnityEngine;
using System.Collections.Generic;
using FluffyUnderware.Curvy;
public class EasyTrafficSystem : MonoBehaviour {

	public CurvySpline[] roads;
	public GameObject[] cars;

	public List<NpcCar> npcList;



	public bool canUse;
	void Start ()
	{
        // Delayed so other components can read the splines before their objects are deactivated.
        Invoke("SetAllRoadNoActive", 0.1f);
		Invoke ("SetCanUse", 1f);
		Invoke ("IntOldPosition", 1f);
	}
	/// <summary>
	/// Spacing in metres between generated trigger points along each spline.
	/// </summary>
	public float creatPointDistance = 10;

	public int maxNpc = 10;


    public void IntOldPosition()
    {
  
    }
	void SetCanUse()
    {
		canUse = true;
    }

	public Vector3 oldCarPosition = new Vector3(-535.71F , -14.11899F,778.52F);

	public Vector3 oldCarAngle = new Vector3(0F , 85.42484F , 0F);




    void SetAllRoadNoActive()
    {
    for(int i = 0; i < roads.Length; i ++)
        {
            if(roads[i] != null)
            {
                roads[i].gameObject.SetActive(false);
            }
        }
    }
	void ClearPoints()
	{
		// DestroyImmediate is used because this runs from an editor context menu, where deferred
		// Destroy would leave old points behind.
		CreatCarTrigger[] creatPoints = transform.GetComponentsInChildren<CreatCarTrigger> ();
		for (int i = 0; i < creatPoints.Length; i++)
		{
			DestroyImmediate (creatPoints [i].gameObject);
		}
	}

	[ContextMenu("CreatPoint")]
	void CreatPoints()
	{
		ClearPoints ();
		roads = transform.GetComponentsInChildren<CurvySpline> ();

		for (int i = 0; i < roads.Length; i++)
		{
			roads [i].Refresh ();

			float meter = 0;
			float tf = roads [i].DistanceToTF (meter);
			// Places a point every creatPointDistance metres until the TF reaches 1, the spline's
			// end; with spacing 10 on a 35 m road points go at 0, 10, 20 and 30 m.
			while(tf < 1)
			{
				GameObject obj = (GameObject)Object.Instantiate (Resources.Load ("CarTriggerPoint"));
				obj.name = "CarTriggerPoint";
				obj.transform.parent = transform;
				obj.GetComponent<CreatCarTrigger> ().rootSystem = this;
				obj.GetComponent<CreatCarTrigger>().GetTarget (roads[i] , tf);
				obj.transform.position = roads [i].ToWorldPosition (roads [i].GetExtrusionPoint (tf, 0F, 0F));

				obj.transform.forward = roads [i].GetTangent (tf);
				meter += creatPointDistance;
				tf = roads [i].DistanceToTF (meter);
			}
		}
	}

	public void FreashPoint(Vector3 targetPosition , Vector3 targetAngle)
	{
		oldCarPosition = targetPosition;
		oldCarAngle = targetAngle;
	}




	public void CreatCar(CreatCarTrigger creatPoint)
	{
		if(canUse == false)
		{
			return;
		}
		// Random.Range(0, 100) yields 0–99, so values 31–99 spawn: a 69% chance per call.
		if(Random.Range(0 , 100) > (30))
		{
			for(int i = 0; i < npcList.Count; i ++)
			{
				if(npcList [i] == null )
				{
					npcList.RemoveAt (i);
					// Steps back after RemoveAt so the element shifted into slot i is not skipped.
					i = i - 1;
				}
			}
			if(npcList.Count < (maxNpc))
			{
				// Picks any prefab from cars; each prefab needs an NpcCar component for the lines
				// below.
				GameObject car = (GameObject)Instantiate (cars [Random.Range (0, cars.Length)]);
                if(creatPoint == null)
                {
                    Debug.Log("creatPoint = NULL");
                }
                if(creatPoint.target == null)
                {
                    Debug.Log(creatPoint.transform.name + "Target = NULL");
                }
				car.transform.position = creatPoint.transform.position;
				car.transform.forward = creatPoint.transform.forward;
				car.GetComponent<NpcCar>().target = creatPoint.target;
				npcList.Add (car.GetComponent<NpcCar>());
			}

		}
	}
	void Update ()
	{

	}
}
