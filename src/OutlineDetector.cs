using UnityEngine;

/// <summary>
/// Survival sense: holding V grows a trigger sphere from 0.5 to 50 units so OutlineDetectee objects
/// light up.
/// </summary>
public class OutlineDetector : MonoBehaviour
{
    private float timer;
    public float lerpTimer;
    private float t;
    private SphereCollider mySphereCol;
    // Start is called before the first frame update
    void Start()
    {
        mySphereCol = GetComponent<SphereCollider>();
        mySphereCol.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.V) && timer <= 0)
        {
            mySphereCol.enabled = true;
            // 3 seconds is the cooldown and growth window before V works again; each use grows
            // from 0.5 again.
            timer = 3;
            t = 0;
            mySphereCol.radius = 0.5f;
        }

        // Exact float compare; Mathf.Lerp clamps t at 1, so the radius reaches exactly 50 once t
        // is 1.
        if(mySphereCol.radius == 50)
        {
            mySphereCol.radius = 0.5f;
            mySphereCol.enabled = false;
            if (timer <= 0)
            {
                // t also resets once the cooldown is over.
                t = 0;
            }
        }

        if(timer > 0)
        {
            timer -= 1 * Time.deltaTime;
            t += Time.deltaTime / lerpTimer;
            // With lerpTimer 1.5, radius hits 50 after 1.5 s, inside the 3 s window; if lerpTimer
            // is over 3, 50 is never reached.
            mySphereCol.radius = Mathf.Lerp(0.5f, 50f, t);
        }
    }
}
