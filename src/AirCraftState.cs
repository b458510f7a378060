/*
 * Tracks a helicopter's hit points and runs its destruction sequence. OnCollisionEnter counts hits
 * on colliders under uper; each hit raises OnDestroy (a body-hit sound) and lowers hp. At zero hp,
 * StartDestory attaches a fire effect, and two seconds later SetDestory explodes the helicopter,
 * raises OnHit (explosion sound, camera shake, CarDead one second later), spawns debris and
 * deactivates the object. Water contacts spawn a limited number of splashes, and the static
 * game-end event silences the engine and wind audio.
 */
using UnityEngine;
using DarkTonic.MasterAudio;


public class AirCraftState : MonoBehaviour
{
    /// <summary>
    /// Each counted hit removes one point, so with the default 3 the third hit on an upper collider
    /// starts destruction.
    /// </summary>
    public int hp = 3;
    public enum HelicoperState
    {
        Land,
        Fly,
        Destroying,
        Destroy,
    }

    public HelicoperState state;
    public GameObject hitEffect;
    public GameObject fireEffct;
    public GameObject expoEffct;
    public GameObject waterEffect;
    public GameObject[] breakBodys;
    public Transform uper;
    public Transform center;
    public float maxHeight=80;
    public float powerValue;
    public delegate void HelicopterEvent();
    public Rigidbody rigibody;

    public HelicopterEvent OnHit,OnDestroy,OnLand,OnFly;
    public int waterumber=4;

    AirplaneAudio airplaneAudio;
    // Use this for initialization
    void Start()
    {
        // OnHit is raised from SetDestory and plays the explosion and game-over steps. OnDestroy
        // is raised on each hit and plays the body-hit sound.
        OnHit += OnHeilicopterDestroy;
        OnDestroy += OnHeilicopterHit;
        OnFly += OnFly;
        CarParkGameRule.OnGameEnded += OnGameEnd;
        airplaneAudio = GetComponent<AirplaneAudio>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void CloseColliders()
    {
        var allCollider = uper.GetComponentsInChildren<Collider>();
        for (int i = 0; i < allCollider.Length; i++)
        {
            allCollider[i].enabled = false;
        }
    }

    void OpenColliders()
    {
        var allCollider = uper.GetComponentsInChildren<Collider>();
        for (int i = 0; i < allCollider.Length; i++)
        {
            allCollider[i].enabled = true;
        }
    }

    void HeightLimit()
    {
        if (transform.position.y > maxHeight)
        {
            rigibody.velocity = new Vector3(rigibody.velocity.x, 0, rigibody.velocity.z);
            transform.position = new Vector3(transform.position.x, maxHeight, transform.position.z);
        }
    }

    public void StartDestory()
    {
        // Leaving Land or Fly keeps later collisions from starting this sequence again.
        state = HelicoperState.Destroying;
        var effect=(GameObject)Instantiate(fireEffct, center.position, center.rotation);
        effect.transform.parent = center;
        Invoke("SetDestory", 2);
    }

    void SetDestory()
    {
        state = HelicoperState.Destroy;

        transform.localScale = Vector3.zero;
        Instantiate(expoEffct, center.position, center.rotation);
        if (OnHit != null)
        {
            OnHit();
        }

        for (int i = 0; i < breakBodys.Length; i++)
        {
            // Each debris clone spawns where its template currently sits and gets a 2000-mass
            // Rigidbody. Unity requires a convex MeshCollider on a non-kinematic rigidbody.
            var clone = (GameObject)Instantiate(breakBodys[i], breakBodys[i].transform.position, breakBodys[i].transform.rotation);
            clone.AddComponent<Rigidbody>().mass = 2000;
            clone.AddComponent<MeshCollider>().convex = true;
        }

        gameObject.SetActive(false);
    }

    void OnCollisionEnter(Collision collision)
    {
        // Ground-layer contacts and objects tagged Player, ForkliftBox or TruckBody never cost hit
        // points.
        if (collision.gameObject.layer == (int)SRLayers.Ground || collision.gameObject.tag == "Player" || collision.gameObject.tag == "ForkliftBox" || collision.gameObject.tag == "TruckBody")
        {
            return;
        }


        // Only the first contact is checked. It counts when the helicopter's own collider in it is
        // uper or a descendant of uper.
        if (collision.contacts[0].thisCollider.transform.IsChildOf(uper))
        {
            Instantiate(hitEffect, collision.contacts[0].point, Quaternion.Euler(Vector3.zero));
            if (OnDestroy != null)
            {
                OnDestroy();
            }
            
            hp--;
        }
        if (hp <= 0)
        {
            if (state == HelicoperState.Fly || state == HelicoperState.Land)
            {
                StartDestory();
            }
        }

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == (int)SRLayers.Water)
        {
            if (waterEffect != null)
            {
                // With the default 4, at most four splashes spawn over the object's lifetime.
                if (waterumber > 0)
                {
                    waterumber--;
                    Instantiate(waterEffect, transform.position, Quaternion.Euler(Vector3.zero));
                    Debug.Log("------------Enter water");
                }
            }
        }
    }

    public void OnHeilicopterHit()
    {
        MasterAudio.PlaySound3DAndForget("BodyHit", transform, false);
    }
    public void OnHeilicopterDestroy()
    {
        MasterAudio.PlaySound3DAndForget("Explo", transform, false);
        CarParkGameRule.single.followCamera.ShakeCamera(1, 10, 30, 90, false);
        Invoke("ShowGameOver",1);
    }

    void ShowGameOver()
    {
        CarParkGameRule.single.CarDead();
    }

    public void OnGameEnd()
    {
        // Zeroes both master volumes and disables both sources, so no engine or wind sound plays
        // after the game ends.
        if (airplaneAudio != null)
        {
            airplaneAudio.m_AdvancedSetttings.engineMasterVolume = 0;
            airplaneAudio.m_AdvancedSetttings.windMasterVolume = 0;
            airplaneAudio.m_EngineSoundSource.enabled=false;
            airplaneAudio.m_WindSoundSource.enabled = false;
        }
    }
}
