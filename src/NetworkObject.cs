/*
 * At Start, deactivates its GameObject when no network is reachable and otherwise keeps it active.
 */
using UnityEngine;

public class NetworkObject : MonoBehaviour
{
    void Start()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

}
