/*
 * Counts health down from 10 and shows blood / 10 on this object's Slider, e.g. 7 left gives 0.7;
 * at zero or below, unless win is set, it kills the character, ends the enemy and shows the death
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class MonkBloodController : MonoBehaviour
{
    public GameObject monk;
    public GameObject evil;
    public int blood = 10;
    public GameObject deadPanel;
    public bool win = false;
    public void demage()
    {
        blood --;
        this.GetComponent<Slider>().value = blood / 10f;
        if(blood <= 0 && !win)
        {
            monk.GetComponent<Level2.Wmcontroller>().dead();
            evil.GetComponent<EvilController>().setEnd();
            deadPanel.SetActive(true);
        }
        
    }
    public void fillBlood()
    {
        blood = 10;
        this.GetComponent<Slider>().value = blood / 10f;
    }
}
