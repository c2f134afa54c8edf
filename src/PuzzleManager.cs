using UnityEngine;
using UnityEngine.UI;

public class PuzzleManager : MonoBehaviour
{
    /// <summary>
    /// Holds puzzle images assigned in the Inspector. It has no per-frame logic.
    /// </summary>
    public Image[] puzzles;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
