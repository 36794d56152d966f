/*
 * Pulls the player's camera round to face this enemy. Update gives up while the enemy is dead or
 * the game controller forbids movement. It also gives up once the camera has turned too far from
 * the last computed look rotation. Otherwise ScanForLocalPlayer checks whether the "FPS Player"
 * object is within 20 units. If it is, the camera's rotation is slerped a step toward a rotation
 * that points from the player at this enemy.
 */
using UnityEngine;
public class EnemyLiner : MonoBehaviour
{
    public GameObject ref_Player;
    public float RotationSpeed;

    Quaternion _lookRotation;
    Vector3 _direction;

    private float time_man;
    private bool canLocate;
    bool stope;

    float diff;
    bool canRelease = true;
    private void Awake()
    {

        ref_Player = GameObject.Find("FPS Camera");
    }
    void Start()
    {
    }
    void disableIT()
    {
        canLocate = false;
    }
    void FixedUpdate()
    {
    }
    
    void canity()
    {
        time = 0.4f;
        canLocate = true;
        stope = false;

    }
    float time = 0.4f;
    void Update()
    {
        
         float singleStep = Time.deltaTime * RotationSpeed;
        // The absolute dot of two unit quaternions is near 1 when they are nearly the same
        // rotation. Taking the absolute value makes q and -q, which are the same rotation, compare
        // equal.
        diff = Quaternion.Dot(ref_Player.transform.rotation, _lookRotation);
        
        if (diff < 0)
            diff *= -1f;
      
        // An absolute dot of 0.876 means the two rotations are about 58 degrees apart. A dot of
        // exactly 0 does not return. An example is the all-zero default _lookRotation before the
        // first lock.
        if (transform.root.GetComponent<DamageEnemy>().isDie || !Singleton<Game_Controller>.Instance.ref_RotatingExample.canMOVE || (diff <= .876f && diff >0))
        {
           
            return;
        }
          
        if (ScanForLocalPlayer())
        {
            targetLocked();

        }
        else
        {
            canLocate = false;
        }
        if (stope)
            return;
        if (canLocate)
        {
            // _direction points from this enemy to the player. It is negated below so the look
            // rotation faces from the player toward the enemy.
            _direction = (ref_Player.transform.position - transform.position).normalized;
            //create the rotation we need to be in to look at the target
            _lookRotation = Quaternion.LookRotation(_direction * -1);


            //rotate us over time according to speed until we are in the required rotation
            ref_Player.transform.rotation = Quaternion.Slerp(ref_Player.transform.rotation, _lookRotation, singleStep);
            if (time >= 0)
                time -= Time.deltaTime;
        }
    }
    void Updatewww()
    {
        
        
    }
    public void targetLocked()
    {
        canLocate = true;
    }
    public void targetLocked_Release()
    {
        Debug.LogError("KIRO");
    }
    public bool ScanForLocalPlayer()
    {
        if (Vector3.Distance(GameObject.Find("FPS Player").transform.position, transform.position) < 20)
        {
            
            return true;
        }
        return false;
    }
}
