/*
 * Highlights this object when the survival-sense sphere from OutlineDetector reaches it. Entering
 * a trigger tagged SurvivalSense enables its Outline for 7 seconds, and each later hit restarts
 * the 7 seconds. The Outline is optional; without one, only the timer runs.
 */
using UnityEngine;

public class OutlineDetectee : MonoBehaviour
{
    private float timer;
    private Outline myOutline;
    // Start is called before the first frame update
    void Start()
    {
        myOutline = gameObject.GetComponent<Outline>();
    }

    // Update is called once per frame
    void Update()
    {
        if(timer >= 0)
        {
            timer -= 1 * Time.deltaTime;
        }
        if(timer <= 0 && myOutline != null)
        {
            myOutline.enabled = false;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("SurvivalSense"))
        {
            if(myOutline != null)
            {
                myOutline.enabled = true;
            }
            
            timer = 7;
        }
    }
}
