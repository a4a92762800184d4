using UnityEngine;

public class WolfAttack : MonoBehaviour
{
    //狼的animator
    public Animator ani;
    //攻击计时器
    private float delatTime;
    public void Update()
    {
        // Seconds accumulated every frame since the component started.
        delatTime += Time.deltaTime;
    }

    public void OnTriggerEnter(Collider other)
    {
    }
}
