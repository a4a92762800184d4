/*
 * Tracks one sheep's health as a count of three shown on a Slider. A wolf or bat calls damage to
 * remove one point and play a random sheep cry at the camera, and addHealth adds one back up to
 * three. Start must run first, since it fetches the slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class BloodBarController : MonoBehaviour
{
    public GameManager gm;
    Slider bloodSlider;
    int count = 3;//狼咬三下死亡

    public GameObject sheep;
    public AudioClip[] sheepSound;
    public GameObject aCamera;
    // Start is called before the first frame update
    public void Start()
    {
        bloodSlider = GetComponent<Slider>();   
    }
    public void damage(WolfController w)//与攻击中的控制器有关
    {
        count--;
        // The slider reads 1, 0.67, 0.33 and 0 as count goes 3, 2, 1 and 0.
        bloodSlider.value = count / 3f;
        AudioSource.PlayClipAtPoint(sheepSound[Random.Range(0, sheepSound.Length)], aCamera.transform.position);
        if (count == 0)
        {
            // At zero the GameManager gets this sheep's index, and the attacker's target is
            // cleared before the sheep is hidden.
            gm.sheepDead(sheep.GetComponent<follow1>().sheepIndex);
            w.target = null;
            sheep.SetActive(false);

        }
    }

    public void damage(batController w)//这个是重载函数
    {
        count--;
        bloodSlider.value = count / 3f;
        AudioSource.PlayClipAtPoint(sheepSound[Random.Range(0, sheepSound.Length)], aCamera.transform.position);
        if (count == 0)
        {
            gm.sheepDead(sheep.GetComponent<follow1>().sheepIndex);
            w.target = null;
            sheep.SetActive(false);

        }
    }

    public void addHealth()
    {
        if(count < 3)
        {
            count += 1;
            bloodSlider.value = count / 3f;
        }
    }
}
