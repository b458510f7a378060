using UnityEngine;

/// <summary>
/// The hook at the end of the crane cord. A free cargo box that touches it while the crane is open
/// is picked up; a carried box brought within unloadDistance of the empty container area that
/// parkCenterTrigger points at is set down there and fills the area.
/// </summary>
public class DiscControl : MonoBehaviour
{
    public CraneControl crane;
    public CargoBox currentCargo;
    public CraneLimitTriggerCombos[] triggerCombos = new CraneLimitTriggerCombos[0];
    public ParkTriger parkCenterTrigger;
    public GameObject discShadow;
    public float unloadDistance = 0.5f;

    /// <summary>
    /// The shadow shows only while the crane is open.
    /// </summary>
    public void FreshDiscShadow()
    {
        if (discShadow != null)
        {
            discShadow.SetActive(crane != null && crane.inOpenState);
        }
    }

    public void ClearAllTriggerCombos()
    {
        for (int a = 0; a < triggerCombos.Length; a++)
        {
            triggerCombos[a].ResetTrigger();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (currentCargo != null || crane == null || !crane.inOpenState)
        {
            return;
        }
        CargoBox cargo = other.GetComponentInParent<CargoBox>();
        if (cargo != null && cargo.isAlone)
        {
            Load(cargo);
        }
    }

    void Load(CargoBox cargo)
    {
        Rigidbody rigid = cargo.GetComponent<Rigidbody>();
        if (rigid != null)
        {
            Destroy(rigid);
        }
        cargo.SetNotAlone();
        cargo.transform.SetParent(transform);
        cargo.transform.localPosition = cargo.positionOffset;
        cargo.transform.localRotation = Quaternion.identity;
        currentCargo = cargo;
    }

    void Update()
    {
        if (currentCargo == null || parkCenterTrigger == null || parkCenterTrigger.target == null)
        {
            return;
        }
        Transform target = parkCenterTrigger.target;
        ContainerArea area = target.GetComponentInParent<ContainerArea>();
        Vector3 offset = currentCargo.transform.position - target.position;
        if (area == null || !area.isEmpty || new Vector2(offset.x, offset.z).magnitude > unloadDistance || Mathf.Abs(offset.y) > unloadDistance)
        {
            return;
        }
        CargoBox cargo = currentCargo;
        ForceUnLoad();
        cargo.transform.position = target.position;
        cargo.transform.rotation = target.rotation;
        area.SetFull(cargo);
    }

    /// <summary>
    /// Drops the carried box where it is; it falls under physics until CargoBox.Reset removes its
    /// Rigidbody.
    /// </summary>
    public void ForceUnLoad()
    {
        if (currentCargo.GetComponent<Rigidbody>() == null)
        {
            currentCargo.gameObject.AddComponent<Rigidbody>();
        }
        currentCargo.Reset();
        currentCargo = null;
    }
}
