using UnityEngine;

/// <summary>
/// Spawns 80 to 99 enemies at random positions once, at Start.
/// </summary>
public class MEnemyPop : MonoBehaviour
{
    public GameObject MEnemy;
    int RandomPops;

    // Start is called before the first frame update
    void Start()
    {
        RandomPops = Random.Range(80, 100);

       for(int i = 0; i < RandomPops; i++)
        {
            // The integer ranges exclude their upper bounds: x runs -50 to 49, y 1 to 9, z -40 to
            // 39.
            Instantiate(MEnemy, new Vector3(Random.Range(-50,50), Random.Range(1, 10), Random.Range(-40, 40)), Quaternion.identity);
        }
    }
}
