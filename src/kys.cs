/*
 * Deactivates its own GameObject as soon as Start runs.
 */
using UnityEngine;

public class kys : MonoBehaviour
{
    void Start()
    {
        this.gameObject.SetActive(false);
    }

    void Update()
    {
    }
}
