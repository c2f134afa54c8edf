/*
 * Switches a button between two looks. Active enables the button, its Outline and its fourth
 * child, and gives the first child's Image the active sprite in white. NotActive reverses each of
 * these and tints that Image light grey.
 */
using UnityEngine;
using UnityEngine.UI;

public class InteractableDPButton : MonoBehaviour
{
    public Sprite ActivePresent;
    public Sprite NotActivePresent;
    public void Active()
    {
        GetComponent<Button>().interactable = true;
        transform.GetChild(0).gameObject.GetComponent<Image>().sprite = ActivePresent;
        transform.GetChild(3).gameObject.SetActive(true);
        GetComponent<Outline>().enabled = true;
        transform.GetChild(0).gameObject.GetComponent<Image>().color = Color.white;

    }

    public void NotActive()
    {
        GetComponent<Button>().interactable = false;
        transform.GetChild(0).gameObject.GetComponent<Image>().sprite = NotActivePresent;
        transform.GetChild(3).gameObject.SetActive(false);
        GetComponent<Outline>().enabled = false;
        transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color(0.9f, 0.9f, 0.9f);
    }
}
