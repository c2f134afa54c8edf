/*
 * Moves the selection mark among the children, where child i matches CatManager's cats[i].
 * ReplaceSelected puts the cat icon back on the old SelectedCat child and saves the new index. On
 * the new child it shows the first child, removes PriceTab children, sets the selected sprite and
 * plays its Animation.
 */
using UnityEngine;
using UnityEngine.UI;
public class forContent : MonoBehaviour
{
    public Sprite selectedIcon;
    public void ReplaceSelected(int _index)
    {
        for (int i = 0; i < transform.childCount; i++)
        {   
            if(i == PlayerPrefs.GetInt("SelectedCat"))
            {
                Transform iconParent = transform.GetChild(i);
                iconParent.GetChild(0).gameObject.GetComponent<Image>().sprite = GameObject.Find("CatManager").GetComponent<CatManager>().cats[i].icon;
            }
        }
        PlayerPrefs.SetInt("SelectedCat", _index);
        for (int i = 0; i < transform.childCount; i++)
        {
            if (i == PlayerPrefs.GetInt("SelectedCat"))
            {
                Transform iconParent = transform.GetChild(i);
                iconParent.GetChild(0).gameObject.SetActive(true);
                for (int k = 0; k < iconParent.childCount; k++)
                {
                    if (iconParent.GetChild(k).gameObject.tag == "PriceTab")
                    {
                        // Destroy takes effect at the end of the frame, so the child count and
                        // indices in this loop stay stable.
                        Destroy(iconParent.GetChild(k).gameObject);
                    }
                }
                iconParent.GetChild(0).gameObject.GetComponent<Image>().sprite = selectedIcon;
                iconParent.GetChild(0).gameObject.GetComponent<Animation>().Play();
                
            }
        }
    }
}
