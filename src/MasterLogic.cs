using UnityEngine;

/// <summary>
/// Empty; the GameObject named MasterLogic is found by name to reach PlayerStats, PlayerInventory
/// and CraftingLogic.
/// </summary>
public class MasterLogic : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
