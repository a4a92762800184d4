/*
 * Each frame hides the boat's sheep whose entries in gm.isSheepLive are false; it never
 * reactivates any.
 */
using UnityEngine;

public class boatSheepController : MonoBehaviour
{
    public GameObject[] sheep;      //배에 있는 양들
    public GameManager gm;

    void Update()
    {
        for(int i=0;i<7;i++)            //살아있는 양들만 활성화
        {
            if(gm.isSheepLive[i] == false)
            {
                sheep[i].SetActive(false);
            }
        }
    }
}
