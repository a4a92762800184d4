/*
 * Turns back wolves that enter this trigger, calling goBack only while their isGoBack flag is
 * still false.
 */
using UnityEngine;

public class TorchController : MonoBehaviour
{
    public void OnTriggerEnter(Collider other)
    {
        if(other.tag=="wolf" && !other.GetComponent<WolfController>().isGoBack)
        {
            other.gameObject.GetComponent<WolfController>().goBack();
        }
    }

}
