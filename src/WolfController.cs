/*
 * Drives a wolf that hunts sheep on a NavMesh and retreats when hit. Each Update either hunts or,
 * while isGoBack or isHit is set, walks to leafPos or stayPos. Hunting locks onto a live sheep
 * within 7 units and chases it up to 12 units. Once within 3 units, and if attackTime exceeds 3
 * seconds, it bites: it tells the sheep's follow1 component and restarts the timer. goBack, called
 * from outside, sets isGoBack and starts turnRed, which holds isHit while the body flashes.
 * returnStay clears isGoBack attackStay seconds after the wolf reaches its retreat point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

public class WolfController : MonoBehaviour
{    
    //狼回去
    public GameObject stayPos;
    //狼的navMesh
    private NavMeshAgent nma;
    //目标sheep
    public GameObject target;
    //狼的animator
    private Animator ani;
    //狼的animatorInfo
    private AnimatorStateInfo aniInfo;
    //狼的游戏管理类
    public GameManager gm;
    //狼的sheep数组
    public GameObject[] sheeps;
    //燃料堆位置
    public GameObject leafPos;
    //狼的sheep数量
    private int sheepSize=7;
    //狼的时间计时器
    private float attackTime;
    //狼的每个材质数组
    public SkinnedMeshRenderer[] m;
    //狼的开始颜色
    public Color[] c;
    //狼被攻击颜色变红;
    public Color attackedColor;
    //正在返回类
    public bool isGoBack;
    //被光球碰到
    private bool isHit;

    //狼的声音
    public AudioClip biteSound,attackedSound;
    //狼咬的声音的coamer
    public GameObject aCamera,test;
    //狼的声音的大小
    public float volume = 0.3f;
    //狼变红的时间间隔
    public float timeSlot = 1f;
    //狼停留的时间
    public float attackStay = 3f;
    //狼是否需要停留在一个点
    public bool isStay = true;
    // Start is called before the first frame update
    void Start()
    {
        nma = GetComponent<NavMeshAgent>();
        ani=GetComponent<Animator>();
        nma.destination = stayPos.transform.position;
        //记录下狼的颜色
        c[0] = m[0].material.color;
        // m and c must each hold at least nine entries, indices 0 to 8, or this throws; these
        // cached colors are what turnRed restores after flashing.
        c[1] = m[1].material.color;
        c[2] = m[2].material.color;
        c[3] = m[3].material.color;
        c[4] = m[4].material.color;
        c[5] = m[5].material.color;
        c[6] = m[6].material.color;
        c[7] = m[7].material.color;
        c[8] = m[8].material.color;
    }

    // Update is called once per frame
    void Update()
    {
        //计时
        attackTime += Time.deltaTime;
        //如果没有在回去和被击中状态
        if (!isGoBack&&!isHit) { 
        //如果在攻击范围没有目标，遍历所有羊
        if (target==null||Vector3.Magnitude(target.transform.position - transform.position) > 5)
        {
            // sheeps and gm.isSheepLive are read in parallel for the first sheepSize (7) entries.
            // The loop never breaks, so a later sheep in range overwrites an earlier one. Example:
            // sheep 1 at distance 4 and sheep 5 at distance 6 leave sheep 5 as the target.
            for (int i = 0; i < sheepSize; i++)
            {
                //跳过死羊
                if (!gm.isSheepLive[i])
                    continue;
                //发现羊则设为狼的锁定目标
                if (Vector3.Magnitude(sheeps[i].transform.position - transform.position) < 7)
                {
                    target = sheeps[i];
                }
                //如果距离羊小于3，则停滞一点时间再攻击
                if (Vector3.Magnitude(sheeps[i].transform.position - transform.position) < 3&&attackTime>3)
                {
                    // Started by name; it can start again on every frame a live sheep stays within
                    // 3 units while attackTime is above 3.
                    StartCoroutine("attackWait");
                }

            }
        }
            //获得狼的状态
            aniInfo = ani.GetCurrentAnimatorStateInfo(0);

            //navmesh控制狼移动
            if (target != null)
            {
                Debug.Log(Vector3.Magnitude(target.transform.position - transform.position));
                nma.destination = target.transform.position;
                transform.LookAt(target.transform.position);
                // Searching begins past 5 units and locks within 7, but a held target is only
                // dropped past 12. Example: a sheep locked at 6 that runs to 10 is still chased,
                // while at 13 the agent stops in place and the target clears.
                if (Vector3.Magnitude(target.transform.position - transform.position) > 12)
                {
                    nma.destination = transform.position;
                    target = null;
                } 
            }

            //狼的动画控制，没有击打的情况下
            if (Vector3.Magnitude(nma.velocity) > 0.01f && !aniInfo.IsName("Attack"))
            {
                ani.Play("Walk");

            }
            else if (!aniInfo.IsName("Attack"))
            {
                ani.Play("Idle");
            }


            //攻击时停止移动
            if (aniInfo.IsName("Attack"))
            {
                // Holding the destination at the wolf's own position keeps it still for the whole
                // Attack animation.
                nma.destination = transform.position;
            }

            //怪物开始攻击
            else if (target != null && Vector3.Magnitude(target.transform.position - transform.position) <=12)
            {
                // This restores the chase destination once Attack ends, since the branch above
                // kept the agent parked.
                nma.destination = target.transform.position;
            }

            //如果目标存在且怪物与目标距离小于3且停顿一段时间，狼攻击
            if (target != null && Vector3.Magnitude(target.transform.position - transform.position) <= 3 && attackTime > 3)
            {
                Debug.Log("out");
                // Resetting attackTime below enforces at least 3 seconds between bites. Clearing
                // target forces a fresh search on the next frame. The target must carry a follow1
                // component.
                ani.Play("Attack");
                //羊被咬
                target.GetComponent<follow1>().attacked(this);
                //播放狼撕咬的声音
                AudioSource.PlayClipAtPoint(biteSound, aCamera.transform.position);
                //重置计时器
                attackTime = 0;
                //目标不存在
                target = null;
            }         
        }
        else
        {
            //如果有燃料堆，则移动至燃料堆，否之则到指定位置
            if (leafPos != null)
            {
                // While retreating or hit, sheep are ignored, and a non-null leafPos takes
                // precedence over stayPos.
                nma.destination = leafPos.transform.position;
            }
            else
            {
                nma.destination = stayPos.transform.position;
            }
            //distance控制回到地点返回
            if (nma.remainingDistance < nma.stoppingDistance)
            {
                // This stays true every frame the wolf sits at the point, so several returnStay
                // coroutines may start; the first to finish clears isGoBack.
                StartCoroutine("returnStay");
            }
            //动画
            if (Vector3.Magnitude(nma.velocity) > 0.01f )
            {
                ani.Play("Walk");
            }
            else
            {
                ani.Play("Idle");
            }
        }
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = new Color(0, 0, 1, 0.5f);
        // Editor-only spheres: blue radius 5 is the distance past which a new target is searched;
        // green radius 2.
        Gizmos.DrawSphere(transform.position, 5f);
        Gizmos.color = new Color(0, 1, 0, 0.5f);
        Gizmos.DrawSphere(transform.position, 2f);
    }
    //被击中返回事件
    public void goBack()
    {
        // Each call plays the sound and starts another turnRed, so repeated hits overlap flashes.
        isGoBack = true;
        AudioSource.PlayClipAtPoint(attackedSound, aCamera.transform.position,volume);
        StartCoroutine("turnRed");
    }

    //狼被击中闪烁
    IEnumerator turnRed()
    {
        //狼被击中
        isHit = true;
        //所有材质改变颜色
        m[0].material.color = attackedColor;
        // While isHit is true, hunting is suspended for the full 3 × timeSlot seconds of flashing.
        m[1].material.color = attackedColor;
        m[2].material.color = attackedColor;
        m[3].material.color = attackedColor;
        m[4].material.color = attackedColor;
        m[5].material.color = attackedColor;
        m[6].material.color = attackedColor;
        m[7].material.color = attackedColor;
        m[8].material.color = attackedColor;

        // Two red/normal cycles, each phase timeSlot long. With timeSlot 1 the flash lasts 3
        // seconds.
        yield return new WaitForSeconds(timeSlot);
        //还原
        m[0].material.color = c[0];
        m[1].material.color = c[1];
        m[2].material.color = c[2];
        m[3].material.color = c[3];
        m[4].material.color = c[4];
        m[5].material.color = c[5];
        m[6].material.color = c[6];
        m[7].material.color = c[7];
        m[8].material.color = c[8];

        yield return new WaitForSeconds(timeSlot);

        m[0].material.color = attackedColor;
        m[1].material.color = attackedColor;
        m[2].material.color = attackedColor;
        m[3].material.color = attackedColor;
        m[4].material.color = attackedColor;
        m[5].material.color = attackedColor;
        m[6].material.color = attackedColor;
        m[7].material.color = attackedColor;
        m[8].material.color = attackedColor;

        yield return new WaitForSeconds(timeSlot);
        //还原
        m[0].material.color = c[0];
        m[1].material.color = c[1];
        m[2].material.color = c[2];
        m[3].material.color = c[3];
        m[4].material.color = c[4];
        m[5].material.color = c[5];
        m[6].material.color = c[6];
        m[7].material.color = c[7];
        m[8].material.color = c[8];
        // Only now can hunting resume, and only if isGoBack has also been cleared.
        isHit = false;
    }

    //回去
    IEnumerator returnStay()
    {
        // Once arrived, the wolf idles for attackStay seconds (3 by default) before hunting again.
        yield return new WaitForSeconds(attackStay);
        isGoBack = false;
    }

}
