/*
 * At Start, places a lockPart on each child that has no UnlockedPart string saved under its name
 * and writes the child's position into that lock's Index. When every child is unlocked, it hides
 * UnlockButton and shows the share button instead.
 */
using UnityEngine;

public class LockInst : MonoBehaviour
{
    public GameObject lockPart;
    [SerializeField] private GameObject shareBut;
    [SerializeField] private float dif = 87.5f;
    void Start()
    {
        CheckLock();
    }

    public void CheckLock()
    {
        int unlocked = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            if (PlayerPrefs.GetString(transform.GetChild(i).name) != "UnlockedPart")
            {
                GameObject _lock = Instantiate(lockPart, transform.GetChild(i));
                // With dif at 87.5, the lock sits about 0.0114 units from the child's origin on
                // both x and y.
                _lock.transform.localPosition = new Vector3(1/dif, 1/dif, 0);
                _lock.GetComponent<Index>().partIndex = i;
            }
            else
            {
                unlocked++;
            }
        }
        if(unlocked == transform.childCount)
        {
            ShareInst();
        }
    }

    private void ShareInst()
    {
        GameObject.Find("UnlockButton").SetActive(false);
        shareBut.SetActive(true);
    }
}
