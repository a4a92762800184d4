using UnityEngine;

public class trackFireController : MonoBehaviour
{
    public GameObject evil;     //경량이를 담을 변수
    // Update is called once per frame
    public void Update()
    {
        // 경량이가 마우스 클릭을 허용하지 않는 '그 시간'에 탐지기(경량이를 죽일수 있는 트랙) 제거
        if (!evil.GetComponent<EvilController>().canStart)
        {
            // Destroys the whole track object, so once canStart turns false it never returns.
            Destroy(gameObject);
        }
    }

    // 트랙이 플레이어랑 닿으면 피격
    public void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            other.GetComponent<Level2.Wmcontroller>().hitted();
        }
    }   
}
