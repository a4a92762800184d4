using UnityEngine;

public class HPBar : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject c;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Copies c's rotation each frame, so the bar always faces the same way as c.
        this.transform.rotation = c.transform.rotation;

    }
}
