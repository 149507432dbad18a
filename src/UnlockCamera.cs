using UnityEngine;

public class UnlockCamera : MonoBehaviour
{
    public bool LockAndhide;

    // Start is called before the first frame update
    void Start()
    {
        // Only the lock state depends on LockAndhide. The visibility set below is overwritten, so
        // the cursor always ends hidden.
        if(LockAndhide)
        {
            Cursor.lockState = CursorLockMode.Locked;
        }
        Cursor.visible = true;

        if (!LockAndhide)
        {
            Cursor.lockState = CursorLockMode.None;
        }
        Cursor.visible = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
