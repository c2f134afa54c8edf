/*
 * ChoosePart copies this part index onto the Index component of the object named UnlockButton and
 * enables that button if it is disabled.
 */
using UnityEngine;
using UnityEngine.UI;
public class Index : MonoBehaviour
{
    public int partIndex;

    public void ChoosePart()
    {
        if(GameObject.Find("UnlockButton").GetComponent<Button>().interactable == false)
        {
            GameObject.Find("UnlockButton").GetComponent<Button>().interactable = true;
        }
        GameObject.Find("UnlockButton").GetComponent<Index>().partIndex = partIndex;
    }

}
