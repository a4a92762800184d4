/*
 * Drives a bat on a NavMesh. It waits at stayPos, picks a living sheep within 6 units, chases it,
 * and drops it beyond 12 units. Within 3 units it bites, at most once every 3 seconds. goBack
 * removes its agent, marks it dead and flashes its material, after which Update only drifts it
 * toward deadPos.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class batController : MonoBehaviour
{
    public GameObject stayPos; //待机时固定到这个位置上
    public GameObject deadPos; //物品球去的位置
    private NavMeshAgent nma;
    public GameObject target; //被监控的目标
    private Animator ani;
    private AnimatorStateInfo aniInfo;
    public GameManager gm;
    public GameObject[] sheeps;

    private float attackTime = 0f;
    /// <summary>
    /// sheeps and gm.isSheepLive must each hold at least this many entries, since the search loop
    /// indexes both up to it.
    /// </summary>
    private int sheepSize = 7; //sheep的数量

    public SkinnedMeshRenderer[] m;
    public Color[] c;
    public Color attackedColor;
    public float timeSlot = 1.0f;

    private bool isGoBack = false;

    private bool isDead = false;
    public AudioClip attackSound;
    public GameObject aCamera;
    public float attackStay = 3f;
    public GameObject test;
    // Start is called before the first frame update
    void Start()
    {
        nma = this.GetComponent<NavMeshAgent>();
        ani = this.GetComponent<Animator>();
        this.nma.destination = stayPos.transform.position;
        // Stores the material's starting colour so that turnRed can restore it; c needs at least
        // one slot.
        c[0] = m[0].material.color;
    }

    // Update is called once per frame
    void Update()
    {
        //死亡时的逻辑
        if (isDead)
        {
            // Drift happens only while time is running. Each frame closes 1% of the remaining gap,
            // so 10 units away becomes 9.9 after one frame.
            if (Time.timeScale > 0.01f)
            {
                this.transform.position = Vector3.Lerp(this.transform.position, deadPos.transform.position, 0.01f);
                this.transform.LookAt(deadPos.transform.position);
            }
            // The agent is gone, so a dead bat does nothing else, paused or not.
            return;
        }
        attackTime += Time.deltaTime;
        if (!isGoBack)
        {

            if (target == null)
            {
                // Takes the first living sheep in index order that is within 6 units, not the
                // nearest one.
                for (int i = 0; i < sheepSize; i++)
                {
                    if (!gm.isSheepLive[i]) continue;
                    if (Vector3.Magnitude(sheeps[i].transform.position - this.transform.position) < 6f)
                    {
                        this.target = sheeps[i];
                        break;
                    }
                }


            }

            //此处为加入攻击certain时间后再进攻逻辑
            aniInfo = ani.GetCurrentAnimatorStateInfo(0);


            if (target != null)
            {
                Debug.Log(Vector3.Magnitude((target.transform.position - this.transform.position)));
                this.nma.destination = target.transform.position;
                this.transform.LookAt(target.transform.position);
                // Past 12 units the chase ends: the agent is sent to its own position and the
                // target is dropped.
                if (Vector3.Magnitude(target.transform.position - this.transform.position) > 12)
                {
                    this.nma.destination = this.transform.position;
                    target = null;
                }
            }
            // The agent's speed picks Walk or Idle, but a running Attack clip is never cut off.
            if (Vector3.Magnitude(nma.velocity) > 0.01f)
            {
                //播放跑步动画
                if (!aniInfo.IsName("Attack"))
                {
                    ani.Play("Walk");
                }

            }
            else
            {
                //播放待机动画
                if (!aniInfo.IsName("Attack"))
                {
                    ani.Play("Idle");
                }

            }
            if (aniInfo.IsName("Attack"))
            {
                //已经攻击后不再索敌
            }
            else if (target != null && Vector3.Magnitude(target.transform.position - this.transform.position) <= 12f)
            {
                this.nma.destination = target.transform.position;
            }
            // Bites only within 3 units and more than 3 seconds after the last bite; resetting
            // attackTime makes the next bite wait again.
            if (target != null && (Vector3.Magnitude(target.transform.position - this.transform.position) <= 3f && attackTime > 3f))
            {
                Debug.Log("out");
                ani.Play("Attack");
                // The sheep is told which bat bit it. Clearing target afterwards makes the bat
                // search again on the next frame.
                target.GetComponent<follow1>().attacked(this);
                AudioSource.PlayClipAtPoint(attackSound, aCamera.transform.position);
                attackTime = 0f;
                target = null;
            }
        }
        //回老巢时的逻辑
        else
        {
            // Once near its destination the bat waits attackStay seconds in returnStay before it
            // watches again.
            if (nma.remainingDistance < nma.stoppingDistance)
            {
                //回到老巢后重新开始监视目标
                StartCoroutine("returnStay");
            }
            if (Vector3.Magnitude(nma.velocity) > 0.01f)
            {
                //播放跑步动画
                ani.Play("Walk");
            }
            else
            {
                //播放待机动画
                ani.Play("Idle");
            }
        }

    }

    /// <summary>
    /// Editor-only spheres around the bat, blue with radius 5 and green with radius 2.
    /// </summary>
    private void OnDrawGizmos()
    {
        Gizmos.color = new Color(0, 0, 1, 0.5f);
        Gizmos.DrawSphere(transform.position, 5);
        Gizmos.color = new Color(0, 1, 0, 0.5f);
        Gizmos.DrawSphere(transform.position, 2);
    }

    public void goBack()
    {
        // The agent is destroyed first, and isDead then makes Update return before any agent call.
        Destroy(nma);
        isDead = true;
        isGoBack = true;
        StartCoroutine("turnRed");                 //援引变色效果

    }

    /// <summary>
    /// Flashes attackedColor, the original colour, attackedColor, then the original again, timeSlot
    /// apart. With timeSlot at 1 it ends after 3 seconds.
    /// </summary>
    IEnumerator turnRed()
    {
        m[0].material.color = attackedColor;
        yield return new WaitForSeconds(timeSlot);
        m[0].material.color = c[0];
        yield return new WaitForSeconds(timeSlot);
        m[0].material.color = attackedColor;
        yield return new WaitForSeconds(timeSlot);
        m[0].material.color = c[0];

    }

    IEnumerator returnStay()
    {
        yield return new WaitForSeconds(attackStay);
        // Clearing isGoBack returns Update to the search-and-chase branch.
        isGoBack = false;
    }

}
