using UnityEngine;

/// <summary>
/// Unlocks Ex by removing its cover after a Hard clear.
/// </summary>
public class Ex_Player : MonoBehaviour
{
    public GameObject ExCover;
    public GameObject HardClearText;
    // Start is called before the first frame update
    void Start()
    {
        HardClearText.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (Count.Instance.HCount >= 1)
        {
            // The cover is never turned back on, so the unlock lasts for the session.
            ExCover.SetActive(false);
            HardClearText.SetActive(true);
        }
    }
}
