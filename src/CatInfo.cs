/*
 * Holds one cat's prefab, icon, price and name; the name also serves as a save key.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Cat", menuName = "Cat")]
public class CatInfo : ScriptableObject
{

    public new string name;
    public GameObject Object;
    public Sprite icon;
    public int price;
    
}
