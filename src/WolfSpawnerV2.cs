/*
 * Activates eight preset wolf objects on the first frame that the objectives logic reports
 * objective6 as set. The isActive flag makes this happen once, so later frames skip the block even
 * while objective6 stays true.
 */
using UnityEngine;

public class WolfSpawnerV2 : MonoBehaviour
{
    private ObjectivesLogic s_objectives;
    private LightingManager s_lightMan;
    public GameObject wolf1;
    public GameObject wolf2;
    public GameObject wolf3;
    public GameObject wolf4;
    public GameObject wolf5;
    public GameObject wolf6;
    public GameObject wolf7;
    public GameObject wolf8;
    
    /// <summary>
    /// Set after the first activation so the wolves are switched on only once.
    /// </summary>
    bool isActive;

    // Start is called before the first frame update
    void Start()
    {
        s_lightMan = GameObject.Find("MasterLogic").GetComponent<LightingManager>();
        s_objectives = GameObject.Find("UILogic").GetComponent<ObjectivesLogic>();
    }

    // Update is called once per frame
    void Update()
    {
        if (s_objectives.objective6 && !isActive){
            wolf1.SetActive(true);
            wolf2.SetActive(true);
            wolf3.SetActive(true);
            wolf4.SetActive(true);
            wolf5.SetActive(true);
            wolf6.SetActive(true);
            wolf7.SetActive(true);
            wolf8.SetActive(true);
            isActive = true;
        }
    }
}
