using UnityEngine;

public class ChallengeClear : MonoBehaviour
{
    public GameObject ChallengeClearText;
    public GameObject Challenge;
    // Start is called before the first frame update
    void Start()
    {
        Challenge.SetActive(false);
        ChallengeClearText.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Shows the challenge entry once at least one challenge clear is recorded.
        if (Count.Instance.CCount >= 1)
        {
            Challenge.SetActive(true);
            ChallengeClearText.SetActive(true);
        }
    }
}
