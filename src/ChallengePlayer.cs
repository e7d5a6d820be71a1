using UnityEngine;

public class ChallengePlayer : MonoBehaviour
{
    public GameObject MasterClearText;
    // Start is called before the first frame update
    void Start()
    {
        MasterClearText.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Shows the master-clear text once MCount reaches 1.
        if (Count.Instance.MCount >= 1)
        {
            MasterClearText.SetActive(true);
        }
    }
}
