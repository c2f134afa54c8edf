/*
 * Collects a fish cookie on trigger contact. It plays a sound, adds koef coins to the saved total,
 * spawns the first effect prefab at the cookie under GameScene, and destroys the cookie.
 */
using UnityEngine;

public class CoinPickUp : MonoBehaviour
{
    
   
    /// <summary>
    /// BonusManager sets this to 2 during its coin bonus.
    /// </summary>
    public static int koef = 1;
    void OnTriggerEnter(Collider col)
    {
       
        if (col.tag == "FishCookie")
        {
            
            FindObjectOfType<AudioManager>().Play("FishCookiePickUp");
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + koef);
            
            GameObject effect = Instantiate(GameObject.Find("GameManager").GetComponent<EffectManager>().effects[0], col.transform.position, Quaternion.identity, GameObject.Find("GameScene").transform);
            effect.transform.eulerAngles = new Vector3(-90, 0, 0);
            Destroy(col.gameObject);
        }
        
    }
}
