using UnityEngine;


/// <summary>
/// Two-stage tree: the first time health reaches 0 it falls under physics, the second time it
/// splits into five segments and counts toward objectives.
/// </summary>
public class TreeLogic : MonoBehaviour
{
    private ObjectivesLogic s_objectives;
    [SerializeField] private bool isChoppedDown;
    public int health;

    public GameObject segment1;
    public GameObject segment2;
    public GameObject segment3;
    public GameObject segment4;
    public GameObject segment5;

    public int stage = 1; //starting stage, increaced to two upon falling.

    void Start()
    {
        s_objectives = GameObject.Find("UILogic").GetComponent<ObjectivesLogic>();
    }
    // Update is called once per frame
    void Update()
    {
        if (health <= 0 && isChoppedDown == false && stage == 1) //add a rigidbody so the tree falls, reset health for the second stage
        { //isChoppedDown stops this from triggering multiple times, as destroy does not instantly remove the component. if it was health<=0, this section would trigger multiple times
            gameObject.AddComponent<Rigidbody>().mass = 5;
            gameObject.GetComponent<Rigidbody>().angularDrag = 0.1f;
            isChoppedDown = true;
            // Stage two needs a further 10 damage before the tree splits.
            health = 10;
            stage = 2;
        }
        if (health <= 0 && stage == 2) //enable all children, unparent and increase counter
        {
            segment1.SetActive(true);
            segment2.SetActive(true);
            segment3.SetActive(true);
            segment4.SetActive(true);
            segment5.SetActive(true);
            // Segments are unparented so they survive the Destroy of this object.
            segment1.transform.parent = null;
            segment2.transform.parent = null;
            segment3.transform.parent = null;
            segment4.transform.parent = null;
            segment5.transform.parent = null;

            s_objectives.treeChoppedDownCount ++;
            Destroy(gameObject);
            // Destroy takes effect after this frame, so stage is reset to stop a repeat split this
            // frame.
            stage = 1;
        }
    }
    public void TakeDamage(int amount)
    {
        health -= amount;
        Debug.Log("damage taken" + amount);
    }

}
