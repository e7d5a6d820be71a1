using UnityEngine;

/// <summary>
/// Unlocks master by removing its cover after an Ex clear.
/// </summary>
public class MasterPlayer : MonoBehaviour
{
    public GameObject masterCover;
    public GameObject Ex_ClearText;
    // Start is called before the first frame update
    void Start()
    {
        Ex_ClearText.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Checked each frame, so the unlock applies as soon as ExCount rises.
        if (Count.Instance.ExCount >= 1)
        {
            masterCover.SetActive(false);
            Ex_ClearText.SetActive(true);
        }
    }
}
