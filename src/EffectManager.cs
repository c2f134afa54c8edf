/*
 * Only holds an Inspector-assigned array of effect GameObjects; it has no behaviour of its own.
 */
using UnityEngine;

public class EffectManager : MonoBehaviour
{
    public GameObject[] effects;
}
