using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerMController : MonoBehaviour
{

    public Material white;
    public Material red;

    public UnityEngine.UI.Image img;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    // 경량이가 때리니까, 플레이어 빨개짐
    public void blinkReds()
    {
        // Each hit starts its own coroutine, so hits that overlap interleave their colour changes.
        StartCoroutine("blinkRed");
    }


    IEnumerator blinkRed()
    {

        // 경량이한테 맞을때 피가 까임
        img.GetComponent<bloodController>().attacked(gameObject);

        // 빨개지고,
        GetComponent<MeshRenderer>().materials[0].color = red.color;  //새로운 색
        yield return new WaitForSeconds(0.1f);
        // 원래대로
        GetComponent<MeshRenderer>().materials[0].color = white.color;  //새로운 색
        yield return new WaitForSeconds(0.1f);


        // 근데 괴롭혀서 한 번 더 빨개지고
        GetComponent<MeshRenderer>().materials[0].color = red.color;  //새로운 색
        yield return new WaitForSeconds(0.1f);

        // 원래대로
        GetComponent<MeshRenderer>().materials[0].color = white.color;  //새로운 색
        

    }
}
