using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StageChange : MonoBehaviour
{
    private float timer;
    [SerializeField]
    public string _name;
    // Start is called before the first frame update
    void Start()
    {
        // The extra 0.1 keeps "3" on screen at the start, as F0 rounds the value.
        timer = 3.1f;
    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;
        GetComponent<Text>().text = timer.ToString("F0");
        if (timer <= 0)
        {
            timer = 0;
            // Called each frame only until the new scene replaces this one.
            SceneManager.LoadScene(_name);
        }
    }
}
