/*
 * Spawns 80 to 99 enemies at random points in Start. Each frame it counts all live objects tagged
 * MEnemy, not only the ones spawned here, and shows that number against the spawn count. When none
 * remain it shows the extra enemy and its canvas and destroys Wall and Timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class MEnemyCount : MonoBehaviour
{

    public GameObject MEnemy;
    GameObject[] tagObject;
    int count;

    int Limit;
    public GameObject Wall;
    public GameObject Timer;
    public GameObject PlusEnemyCanvas;
    public GameObject PlusEnemy;
    // Start is called before the first frame update
    void Start()
    {
        PlusEnemyCanvas.SetActive(false);
        PlusEnemy.SetActive(false);
        Limit = Random.Range(80, 100);
       for(int i = 0; i < Limit; i++)
        {
            // The integer form of Random.Range leaves out the upper bound. Positions are whole
            // numbers, with x from -50 to 49, y from 1 to 4 and z from -40 to 39.
            Instantiate(MEnemy, new Vector3(Random.Range(-50, 50), Random.Range(1, 5), Random.Range(-40, 40)), Quaternion.identity);
        }

        tagObject = GameObject.FindGameObjectsWithTag("MEnemy");
    }

    // Update is called once per frame
    void Update()
    {
        tagObject = GameObject.FindGameObjectsWithTag("MEnemy");

        count = tagObject.Length;

        GetComponent<Text>().text = "BlueEnemy 残り  " + count + "/" + Limit;

        if(count <= 0)
        {
            PlusEnemyCanvas.SetActive(true);
            PlusEnemy.SetActive(true);
            Destroy(Wall);
            Destroy(Timer);
        }
    }
}
