using UnityEngine;
using UnityEngine.SceneManagement;

public class loadLeveTwo : MonoBehaviour
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Pressing 8 jumps straight to scene 2 from any point.
        if (Input.GetKeyDown(KeyCode.Alpha8)){
            SceneManager.LoadScene(2);
        }
    }
}
