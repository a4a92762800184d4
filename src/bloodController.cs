using UnityEngine;
using UnityEngine.UI;

public class bloodController : MonoBehaviour
{
    private Image img;

    // Start is called before the first frame update
    void Start()
    {
        img = GetComponent<Image>();

    }

    // Update is called once per frame
    void Update()
    {

        // 키보드 R : 그냥 테스트용
        if (Input.GetKeyDown(KeyCode.R))
        {
            img.fillAmount -= 0.1f;       // 피가 점점 까임 0.1씩

        }
    }

    public void attacked(GameObject o)
    {
        img.fillAmount -= 0.1f;       // 피가 점점 까임 0.1씩

        // Image clamps fillAmount to 0..1, and the threshold absorbs float error, so the tenth hit
        // from full destroys o.
        if(img.fillAmount < 0.001f)
        {
            Destroy(o);
        }

    }
}
