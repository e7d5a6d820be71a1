/*
 * Shared progress counters and carried player HP, reached by other scripts through the static
 * Instance.
 */
using UnityEngine;

public class Count : MonoBehaviour
{
    public static Count Instance = new Count();
    public int ECount;

    public int NCount;

    public int HCount;

    public int ExCount;
    public int MCount;

    public int CCount;

    public float MPlayerHP = 1000;
    public float CHP = 1;
}
