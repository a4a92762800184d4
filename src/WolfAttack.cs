/*
 * Adds each frame's elapsed time to this wolf's private attack timer.
 */
using UnityEngine;

public class WolfAttack : MonoBehaviour
{
    //狼的animator
    public Animator ani;
    //攻击计时器
    private float attackTime;
    public void Update()
    {
        attackTime += Time.deltaTime;
    }

    public void OnTriggerEnter(Collider other)
    {
    }
}
