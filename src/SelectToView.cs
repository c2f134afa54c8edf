/*
 * Handles a tap on a shop icon. An opened cat is spawned and marked selected. Otherwise Buy runs:
 * it deducts the price from "Coins", saves the cat as "OpenedCat", and calls Select again, which
 * then takes the opened branch.
 */
using UnityEngine;

public class SelectToView : MonoBehaviour
{
    public int index;
    public void Select()
    {
        if (PlayerPrefs.GetString(GameObject.Find("CatManager").GetComponent<CatManager>().cats[index].name)=="OpenedCat")
        {
            GameObject.Find("CatManager").GetComponent<CatInstantiate>().InstInShop(index);
            GameObject.Find("ContentCatIcons").GetComponent<forContent>().ReplaceSelected(index);
        }
        else
        {
            Buy();
        }
    }
    public void Buy()
    {
        // With fewer coins than the price nothing changes, so the tap is ignored.
        if (PlayerPrefs.GetInt("Coins") >= GameObject.Find("CatManager").GetComponent<CatManager>().cats[index].price)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - GameObject.Find("CatManager").GetComponent<CatManager>().cats[index].price);
            PlayerPrefs.SetString(GameObject.Find("CatManager").GetComponent<CatManager>().cats[index].name, "OpenedCat");
            Select();
        }
    }
}
