using UnityEngine;

/// <summary>
/// M toggles the diary between zoomed in and out; diaryActive records which clip played last.
/// </summary>
public class DiaryLogic : MonoBehaviour
{
    public Animator diaryAnimator;
    public bool diaryActive;
    // Start is called before the first frame update
    void Start()
    {
        diaryAnimator = GameObject.Find("Diary").GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.M)) //animate the diary, grows when active
        {
            if (!diaryActive)
            {
                diaryAnimator.Play("DiaryZoomIn");
                diaryActive = true;
            }
            else
            {
                diaryAnimator.Play("DiaryZoomOut");
                diaryActive = false;
            }
        }
    }
}
