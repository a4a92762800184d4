/*
 * Drives the boss's behaviour. Before the fight starts it walks to stayPos and faces lookPos. Once
 * setStart runs, it chases target with its NavMeshAgent and spawns a tracking magic circle under
 * the target every 15 s. It also fires a ghost fire from an active fire point when the target is
 * within 10 units and 5 s have passed. Hits arrive through hitted, which is limited to one per
 * second and forwards damage to the blood bar. After fall, touching anything not tagged enemy
 * makes the boss explode and vanish.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EvilController : MonoBehaviour
{

    public GameObject target;
    // NavMeshAgent型の変数
    private UnityEngine.AI.NavMeshAgent nma;
    private Animator ani;

    /// <summary>
    /// time is the shot cooldown, trackTime the magic-circle cooldown and damageTime the hit
    /// limiter; all three advance only while fighting and alive.
    /// </summary>
    private float time;
    private float trackTime;
    private float damageTime;
    public GameObject[] fire;
    public GameObject attackFire;
    public GameObject evilMesh;
    public GameObject blood;
    public GameObject trackMagic;
    public GameObject stayPos;
    public GameObject lookPos;
    public GameObject smoke;
    public GameObject bigBang;
    public bool isDead = false;
    public GameObject aCamera;
    public AudioClip fireSound;

    public bool canStart=false;
    // Use this for initialization
    void Start()
    {
        //NavMeshAgentコンポーネントを取得
        nma = GetComponent<UnityEngine.AI.NavMeshAgent>();
        //　アニメーター
        ani = GetComponent<Animator>();
        // 目標座標をセット
        nma.destination = target.transform.position;
    }



    // Update is called once per frame
    void Update()
    {
        
        // Y triggers fall at any moment, even before the fight has started.
        if(Input.GetKeyDown(KeyCode.Y))
        {
            fall();
        }

        if (canStart&&!isDead)
        {
            time += Time.deltaTime;
            trackTime += Time.deltaTime;
            damageTime += Time.deltaTime;


            //　追跡
            nma.destination = target.transform.position;
            transform.LookAt(target.transform.position);

            // 魔法陣
            if (trackTime > 15f)
            {
                ani.Play("Attack");
                trackTime = 0f;

                // The circle starts at the target's x and z on a fixed height. It gets the target
                // and this boss so it can follow and check canStart.
                var magic = Instantiate(trackMagic, new Vector3(target.transform.position.x, -4.387f, target.transform.position.z),Quaternion.Euler(-90,0,0));
                magic.GetComponent<fieldTracker>().target = target;
                magic.GetComponent<fieldTracker>().evil = this.gameObject;
            }

            // 射撃
            if (Vector3.Distance(target.transform.position,this.transform.position)<10f&&time>5f)
            {
                // Fire points double as ammo: activeParticle hides a point after it shoots. With
                // both hidden, time is not reset, so the check repeats every frame.
                if (fire[0].activeSelf || fire[1].activeSelf)
                {
                    ani.Play("Attack");
                    time = 0f;
                    // fire[0] is preferred; fire[1] shoots only while fire[0] is hidden.
                    if (fire[0].activeSelf)
                    {
                        var shot = Instantiate(attackFire, fire[0].transform.position, fire[0].transform.rotation);
                        //攻撃音
                        AudioSource.PlayClipAtPoint(fireSound, aCamera.transform.position);
                        shot.GetComponent<GhostFireController>().target = target;
                        // The launch speed equals the distance to the target, so at 8 units away
                        // it starts at 8 units/s.
                        shot.GetComponent<Rigidbody>().velocity = target.transform.position - transform.position;

                        StartCoroutine("activeParticle",fire[0]);
                    }
                    else if(fire[1].activeSelf)
                    {
                        var shot = Instantiate(attackFire, fire[1].transform.position, fire[1].transform.rotation);
                        //攻撃音
                        AudioSource.PlayClipAtPoint(fireSound, aCamera.transform.position);
                        shot.GetComponent<GhostFireController>().target = target;
                        shot.GetComponent<Rigidbody>().velocity = target.transform.position - transform.position;
                        StartCoroutine("activeParticle",fire[1]);
                    }

                }
            }
        }
        else if(!isDead)
        {
            nma.destination = stayPos.transform.position;
            transform.LookAt(lookPos.transform.position);
        }
        else if(isDead)
        {
            // While dead, Fall is replayed every frame.
            ani.Play("Fall");
        }

    }

    IEnumerator activeParticle(GameObject p)
    {
        // Hides the fire point for 6 s so it cannot shoot again until it reappears.
        p.SetActive(false);
        yield return new WaitForSeconds(6f);
        p.SetActive(true);
    }

    private void OnDrawGizmos()
    {
    }

    public void hitted()
    {
        // damageTime resets only on a counted hit, so further hits within 1 s are ignored. Because
        // it starts at 0 and does not advance before the fight, early hits are also ignored.
        if (damageTime > 1f)
        {
            blood.GetComponent<EvilBloodController>().demage();
            evilMesh.GetComponent<RedEvilAttacked>().attcked();

            ani.Play("Hit");

            damageTime = 0f;
        }
        
    }

    // 見合い状態にセットする
    public void setStart()
    {
        canStart = true;

    }

    public void setEnd()
    {
        canStart = false;
    }

    public void evilDisappear()
    {
        // The smoke is raised 0.1 above the boss's position.
        Instantiate(smoke, transform.position + new Vector3(0f,0.1f,0f), transform.rotation);
        this.gameObject.SetActive(false);
    }

    // モンクが殺したら倒れる処理
    public void fall()
    {
        ani.Play("Fall");
        GetComponent<Rigidbody>().useGravity = true;
        // XOR flips the Y freeze, which unfreezes it only if it was set beforehand.
        GetComponent<Rigidbody>().constraints ^=RigidbodyConstraints.FreezePositionY;
        // The agent is switched off so it no longer holds the body on the navmesh while gravity
        // pulls it down.
        nma.enabled = false;
        isDead = true;
    }

    public void OnCollisionEnter(Collision collision)
    {
        // Contacts with other enemies are ignored, so a falling boss explodes only on hitting
        // something else.
        if(isDead&&collision.gameObject.tag!="enemy")
        {
            Instantiate(bigBang, transform.position, transform.rotation);
            this.gameObject.SetActive(false);
        }
    }


}
