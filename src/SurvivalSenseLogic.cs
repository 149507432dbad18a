using UnityEngine;

public class SurvivalSenseLogic : MonoBehaviour
{ 
    public Material myMaterial;
    public  bool survivalSenseActive;
    private float timer;
    public Shader shader;
    
    // Start is called before the first frame update
    void Start()
    {
        // Renderer.material gives this object its own material instance.
        myMaterial = this.gameObject.GetComponent<Renderer>().material;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.V))
        {
            survivalSenseActive = true;
            // Each V press restarts the two-second count.
            timer = 2f;
        }

        if (timer > 0) //adjust the timer
        {
            timer -= 1 * Time.deltaTime;
        }
        else
        {
            survivalSenseActive = false;
        }
    }
}
