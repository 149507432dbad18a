using UnityEngine;

public class UnlockCamera : MonoBehaviour
{
    public bool LockAndhide;

    // Start is called before the first frame update
    void Start()
    {
        // LockAndhide on locks and hides the cursor; off frees and shows it.
        if(LockAndhide)
        {
            Cursor.lockState = CursorLockMode.Locked;
        }
        Cursor.visible = !LockAndhide;

        if (!LockAndhide)
        {
            Cursor.lockState = CursorLockMode.None;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
