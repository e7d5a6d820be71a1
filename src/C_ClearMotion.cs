using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;




/// <summary>
/// After the shared boss health reaches zero, waits 3 seconds, then loads the named scene.
/// </summary>
public class C_ClearMotion : MonoBehaviour
{
    float HP;
    float timer = 3;

    [SerializeField] public string _name;



    // Start is called before the first frame update
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {

        HP = Count.Instance.CHP;

        if (HP <= 0)
        {

            timer -= Time.deltaTime;

            if (timer <= 0)
            {
                Cursor.visible = true;
                SceneManager.LoadScene(_name);
                // Restores the shared health so the next scene does not start at zero.
                Count.Instance.CHP = 3000;
            }
        }
    }
}
