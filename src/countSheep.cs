using UnityEngine;

public class countSheep : MonoBehaviour
{
    public int sheepNumber = 7;

    // Start is called before the first frame update
    void Start()
    {
        // Kept across scene loads so the follower count survives level changes.
        DontDestroyOnLoad(this);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
