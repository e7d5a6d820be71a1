using UnityEngine;

/// <summary>
/// Unlocks Hard by removing its cover after a Normal clear.
/// </summary>
public class HardPlayer : MonoBehaviour
{
    public GameObject HardCover;
    public GameObject NormalClearText;
    // Start is called before the first frame update
    void Start()
    {
        NormalClearText.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame; once set, the unlock stays for the session.
        if (Count.Instance.NCount >= 1)
        {
            HardCover.SetActive(false);
            NormalClearText.SetActive(true);
        }
    }
}
