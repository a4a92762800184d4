/*
 * Sets the referenced countSheep's sheepNumber to 7 on every frame.
 */
using UnityEngine;

public class initSystem : MonoBehaviour
{
    public countSheep cs;
    public void Update()
    {
        if (cs != null)
        {
            cs.sheepNumber = 7;
        }
    }
}
