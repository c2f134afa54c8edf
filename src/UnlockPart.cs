/*
 * If a saved puzzle is left, Unlock spends one on the part at this object's Index, saves
 * UnlockedPart under that part's name and destroys the part's first child.
 */
using UnityEngine;

public class UnlockPart : MonoBehaviour
{
    public Transform puzzleGroup;
    public void Unlock()
    {
        if (PlayerPrefs.GetInt("Puzzles") > 0)
        {
            PlayerPrefs.SetInt("Puzzles", PlayerPrefs.GetInt("Puzzles") - 1);
            int indexP = gameObject.GetComponent<Index>().partIndex;
            PlayerPrefs.SetString(puzzleGroup.GetChild(indexP).name, "UnlockedPart");
            Destroy(puzzleGroup.GetChild(indexP).GetChild(0).gameObject);
        }
    }
}
