/*
 * Holds the list of cat assets; index 0 is the cat opened on first run.
 */
using UnityEngine;

public class CatManager : MonoBehaviour
{
    public CatInfo[] cats;
}
