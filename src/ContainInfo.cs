/*
 * Registers a vehicle body in the UserVehicles list that matches bodyName on Start, and removes it
 * on destroy; names other than TruckBody, Plane and PlateBody are not registered.
 * GetNowActiveSmallCar finds a car placed under a cell position, and GetOneCar takes the last car
 * off InBodyCar, or returns null when the list is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class ContainInfo : MonoBehaviour
{
    public ParkTriger[] cellTriggers;
    public Transform[] cellPosition;
    private VehicleMachineCtrl nowActiveCar;
    public List<VehicleMachineCtrl> InBodyCar;

    public string bodyName = "TruckBody"; 

    void Start()
    {
        if(bodyName == "TruckBody")
        {
            UserVehicles.GetSington().userTruckBody.Add(this);
         
        }
        if(bodyName == "Plane")
        {
            UserVehicles.GetSington().userPlane.Add(this);
          
        }
        if(bodyName == "PlateBody")
        {
            UserVehicles.GetSington().userPlateBody.Add(this);
          
        }

    }

    public VehicleMachineCtrl GetNowActiveSmallCar()
    {
        // Loops over cellTriggers.Length but indexes cellPosition, so cellPosition needs at least
        // as many entries. The last cell holding a car wins, and if no cell holds one, the
        // previously cached car (null at first) is returned.
        for (int i = 0; i < cellTriggers.Length; i++)
        {
            if (cellPosition[i].GetComponentInChildren<VehicleMachineCtrl>() != null)
            {
                nowActiveCar = cellPosition[i].GetComponentInChildren<VehicleMachineCtrl>();
            }
        }
        return nowActiveCar;
    }

    public VehicleMachineCtrl GetOneCar()
    {
        if (InBodyCar.Count > 0)
        {
            VehicleMachineCtrl temp = InBodyCar[InBodyCar.Count - 1];
            InBodyCar.Remove(temp);
            return temp;
        }
        else
        {
            return null;
        }
    }

    void OnDestroy()
    {
        // Returns early when unSafeSington gives null, so nothing is removed when no UserVehicles
        // instance is present.
        if(UserVehicles.unSafeSington() == null)
        {
            return;
        }
        if (bodyName == "TruckBody")
        {
            UserVehicles.GetSington().userTruckBody.Remove(this);
        }
        if (bodyName == "Plane")
        {
            UserVehicles.GetSington().userPlane.Remove(this);
        }
        if (bodyName == "PlateBody")
        {
            UserVehicles.GetSington().userPlateBody.Remove(this);
        }
    }

	
}
