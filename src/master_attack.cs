/*
 * Drives an enemy that walks on a NavMeshAgent, halts and attacks while touching an "aim"-tagged
 * collider, and loses 5 blood per "bomb1" hit. When blood reaches zero it is destroyed and
 * replaced by a posed copy of deadReplacement. Contact callbacks set the animator flags and a
 * cooldown, and each frame Update counts the cooldown down, resumes walking and checks for death.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.AI;

public class master_attack : MonoBehaviour
{
    protected Animator animator;
    protected NavMeshAgent agent;
    private float currentCoolDown;
    private float definite_wait_time = 1.8f;
    private bool resume_after_wait;

    //死亡部分
    public Transform deadReplacement;
    private Transform dead;
    public int master_blood = 60;

    // Use this for initialization
    void Start()
    {
        animator = GetComponent<Animator>();
        animator.SetBool("idle", false);
        animator.SetBool("walking", true);
        agent = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        // Counting stops once the value drops below zero, so it rests slightly negative until the
        // next contact resets it to 1.8.
        if (currentCoolDown >= 0)
        {
            currentCoolDown -= Time.deltaTime;
        }
        // Walking resumes only after some contact has ended and 1.8 s pass with no new contact.
        // resume_after_wait never returns to false.
        if (resume_after_wait && currentCoolDown <= 0)
        {
            animator.SetBool("idle", false);
            animator.SetBool("walking", true);
            agent.isStopped = false;
        }
        if (master_blood <= 0)
        {
            deadReceiver();
        }
    }

    #region 撞击检测
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "aim")
        {
            animator.SetBool("idle", true);
            animator.SetBool("walking", false);
            agent.isStopped = true;
            currentCoolDown = definite_wait_time;
        }
        else if (collision.gameObject.tag == "bomb1")
        {
            // With the default 60 blood, 12 "bomb1" hits reach zero.
            master_blood -= 5;
        }
    }
    void OnCollisionStay(Collision collision)
    {
        if (collision.gameObject.tag == "aim")
        {
            animator.SetBool("attack", true);
            animator.SetBool("idle", false);
            agent.isStopped = true;
            currentCoolDown = definite_wait_time;
        }
    }
    void OnCollisionExit(Collision collision)
    {
        animator.SetBool("attack", false);
        animator.SetBool("idle", true);
        resume_after_wait = true;
    }
    #endregion

    #region 死亡处理
    /// <summary>
    /// Destroy is deferred to the end of the frame, so transform is still readable when the
    /// replacement is posed below.
    /// </summary>
    void deadReceiver()
    {
        //获取死亡对象并取消对象的操作
        Destroy(this.gameObject);
        //被deadReplacement替代
        if (deadReplacement)
        {
            dead = GameObject.Instantiate(deadReplacement, transform.position, transform.rotation);
            CopyTransformsRecurse(transform, dead);
        }
    }
    /// <summary>
    /// Copies world position and rotation from src to dst, then recurses into each dst child that
    /// has a direct src child of the same name; unmatched children keep the replacement's own pose.
    /// </summary>
    static private void CopyTransformsRecurse(Transform src, Transform dst)
    {
        dst.position = src.position;
        dst.rotation = src.rotation;

        for (int i = 0; i < dst.childCount; ++i)
        {
            Transform child = src.Find(dst.GetChild(i).name);
            if (child)
                CopyTransformsRecurse(child, dst.GetChild(i));
        }
    }

    #endregion
}
