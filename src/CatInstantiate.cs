/*
 * Spawns cat prefabs from CatManager's list under gameScene with fixed placement. It spawns either
 * the saved selection for play or any chosen index as a single shop preview.
 */
using UnityEngine;

public class CatInstantiate : MonoBehaviour
{

    public Transform gameScene;
    public Vector3 instPosition;
    public Vector3 instRotation;
    public Vector3 instScale;
    [HideInInspector]
    public GameObject lastCat;

    public void CatInstatiate()
    {
        // On first run, cat 0 is marked as opened under a key made from its name, and it becomes
        // the selected cat.
        if (PlayerPrefs.GetString(GameObject.Find("CatManager").GetComponent<CatManager>().cats[0].name) != "OpenedCat")
        {
            PlayerPrefs.SetString(GameObject.Find("CatManager").GetComponent<CatManager>().cats[0].name, "OpenedCat");
            PlayerPrefs.SetInt("SelectedCat", 0);

        }
        CatManager cm = GetComponent<CatManager>();
        // The saved value is an index into cats. GetInt returns 0 when the key is missing.
        GameObject selectedCat = cm.cats[PlayerPrefs.GetInt("SelectedCat")].Object;
        // When Instantiate is given a parent, instPosition is treated as a world position.
        // Rotation and scale are applied afterwards.
        GameObject cat = Instantiate(selectedCat, instPosition, Quaternion.identity, gameScene);
        cat.transform.eulerAngles = instRotation;
        cat.transform.localScale = instScale;
    }
    public void InstInShop(int index)
    {
        if(lastCat!=null)
        {
            // Destroying the previous preview leaves only one shop cat in the scene.
            Destroy(lastCat);
        }
        CatManager cm = GetComponent<CatManager>();
        GameObject selectedCat = cm.cats[index].Object;
        GameObject cat = Instantiate(selectedCat, instPosition, Quaternion.identity, gameScene);
        cat.transform.eulerAngles = instRotation;
        cat.transform.localScale = instScale;
        cat.name = "Cat";
        lastCat = cat;
    }
   
}
