/*
 * Shows Limit while the player touches this collider and hides it when the player leaves.
 * LimitText blinks by switching its CanvasRenderer alpha between 0 and 1 every interval seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameAreaLimit : MonoBehaviour
{

    public GameObject Limit;
    public GameObject LimitText;

    float nextTime;

    public float interval = 0.8f;

    // Start is called before the first frame update
    void Start()
    {
        Limit.SetActive(false);
        nextTime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time > nextTime)
        {

            float alpha = LimitText.GetComponent<CanvasRenderer>().GetAlpha();

            // Any alpha other than exactly 1, including a value in between at the start, switches
            // to fully visible.
            if (alpha == 1)
            {
                LimitText.GetComponent<CanvasRenderer>().SetAlpha(0);
            }
            else
            {
                LimitText.GetComponent<CanvasRenderer>().SetAlpha(1);
            }

            // nextTime grows from its old value, not from Time.time, so the blink keeps a steady
            // rhythm even when frames arrive late.
            nextTime = nextTime + interval;
        }
    }

    /// <summary>
    /// OnCollisionStay runs on every physics step of contact, so Limit is shown again on each step.
    /// OnCollisionExit hides it.
    /// </summary>
    void OnCollisionStay(Collision collider)
    {
        if(collider.gameObject.tag == "Player")
        {
            Limit.SetActive(true);
        }
    }

    void OnCollisionExit(Collision collider)
    {
        if(collider.gameObject.tag == "Player")
        {
            Limit.SetActive(false);
        }
    }
}
