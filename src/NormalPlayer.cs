using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Unlocks Normal by removing its cover after an easy clear.
/// </summary>
public class NormalPlayer : MonoBehaviour
{
    public GameObject normalCover;
    public GameObject clearText;
    // Start is called before the first frame update
    void Start()
    {
        clearText.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // ECount lives in Count for the whole session, so this stays unlocked.
        if (Count.Instance.ECount >= 1)
        {
            normalCover.SetActive(false);
            clearText.SetActive(true);
        }
    }
}
