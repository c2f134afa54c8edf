/*
 * Builds the shop's cat icon list on Start. For each entry in CatManager.cats it spawns a backIcon
 * under content and stores the index on its SelectToView. The saved "SelectedCat" index gets the
 * shared selected sprite from forContent and is spawned through CatInstantiate.InstInShop. Cats
 * whose name key in PlayerPrefs is not "OpenedCat" hide the icon and show a price tab, and the
 * rest show their own icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class IconInstatiate : MonoBehaviour
{
    public GameObject backIcon;
    public Transform content;
    public GameObject priceTab;
    private void Start()
    {
        CatIconInstatiate();
    }
    public void CatIconInstatiate()
    {
        CatManager cm = GetComponent<CatManager>();
        for(int i = 0; i < cm.cats.Length; i++)
        {
            GameObject IconParent = Instantiate(backIcon, content);
            IconParent.GetComponent<SelectToView>().index = i;
            // Child 0 of the spawned parent must carry the Image used as the icon.
            GameObject Icon = IconParent.transform.GetChild(0).gameObject;
            // GetInt returns 0 when the key is missing, so cat 0 counts as selected by default;
            // this branch is checked first, so the selected cat never gets a price tab.
            if(i == PlayerPrefs.GetInt("SelectedCat"))
            {
                Icon.GetComponent<Image>().sprite = GameObject.Find("ContentCatIcons").GetComponent<forContent>().selectedIcon;
                GetComponent<CatInstantiate>().InstInShop(i);
            }else if(PlayerPrefs.GetString(cm.cats[i].name)!="OpenedCat")
            {
                Icon.SetActive(false);
                GameObject priceInst = Instantiate(priceTab, IconParent.transform);
                priceInst.transform.GetChild(0).GetComponent<Text>().text = System.Convert.ToString(cm.cats[i].price);
            }
            else
            {
                Icon.GetComponent<Image>().sprite = cm.cats[i].icon;
            }
        }
    }
}
