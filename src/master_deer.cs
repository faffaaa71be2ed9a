/*
 * Runs one deer enemy: it takes its blood and kill reward from control_scene at spawn, walks on a
 * NavMeshAgent, and stops and attacks while an "aim"-tagged collider is inside its trigger. It
 * loses blood for each weapon or skill collider that enters, by tag. Update refreshes the damage
 * values from control_scene every frame, counts down the contact cooldown and resumes walking. On
 * death it updates the shared kill, enemy-count and money totals before swapping in a posed
 * deadReplacement.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.AI;

public class master_deer : MonoBehaviour
{
    protected Animator animator;
    protected NavMeshAgent agent;
    private float currentCoolDown;
    private float definite_wait_time = 1.8f;
    private bool resume_after_wait;

    //死亡部分
    public Transform deadReplacement;
    private Transform dead;
    /// <summary>
    /// Set from control_scene.deer_blood in Start, so a value set in the Inspector is overwritten.
    /// </summary>
    public int master_blood;
    /// <summary>
    /// The damage fields are copied again from control_scene in each Update, so a changed value
    /// applies to the next hit.
    /// </summary>
    public int normal_hurt;
    public int gun1_skill1_hurt;
    public int gun1_skill2_hurt;
    public int gun1_skill3_hurt;
    public int gun2_skill1_hurt;
    public int gun2_skill2_hurt;
    public int gun2_skill3_hurt;
    public int guna_skill1_hurt;
    public int guna_skill2_hurt;
    public int guna_skill3_hurt;
    public int kill_money;
    void Start()
    {
        kill_money = control_scene.kill_money_deer;
        master_blood = control_scene.deer_blood;
        animator = GetComponent<Animator>();
        animator.SetBool("idle", false);
        animator.SetBool("walking", true);
        agent = GetComponent<NavMeshAgent>();
    }
    void Update()
    {
        normal_hurt = control_scene.normal_hurt;
        guna_skill1_hurt = control_scene.guna_skill1_attack;
        guna_skill2_hurt = control_scene.guna_skill2_attack;
        guna_skill3_hurt = control_scene.guna_skill3_attack;
        gun1_skill1_hurt = control_scene.gun1_skill1_attack;
        gun1_skill2_hurt = control_scene.gun1_skill2_attack;
        gun1_skill3_hurt = control_scene.gun1_skill3_attack;
        gun2_skill1_hurt = control_scene.gun2_skill1_attack;
        gun2_skill2_hurt = control_scene.gun2_skill2_attack;
        gun2_skill3_hurt = control_scene.gun2_skill3_attack;
        // The 1.8 s wait restarts on every "aim" enter or stay, and counting stops once the value
        // is below zero.
        if (currentCoolDown >= 0)
        {
            currentCoolDown -= Time.deltaTime;
        }
        if (resume_after_wait && currentCoolDown <= 0)
        {
            animator.SetBool("idle", false);
            animator.SetBool("walking", true);
            agent.isStopped = false;
        }
        // Destroy takes effect at the end of the frame and Update does not run after it, so these
        // totals change once per deer. The master_numer decrement frees a slot for deer_produce.
        // Example: deer_blood 50 and normal_hurt 20 give 30, 10, then -10 after three hits, and
        // the deer dies in the next frame.
        if (master_blood <= 0)
        {
            control_scene.kille_number += 1;
            control_scene.master_numer -= 1;
            control_scene.now_money += kill_money;
            deadReceiver();
        }
    }

    #region 撞击检测
    /// <summary>
    /// Only the first matching tag in the chain applies, once per entry. The "skill_1" to "skill_3"
    /// tags use the gun1 values, and "ad_skill" subtracts a fixed 100.
    /// </summary>
    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "aim")
        {
            animator.SetBool("idle", true);
            animator.SetBool("walking", false);
            agent.isStopped = true;
            currentCoolDown = definite_wait_time;
        }
        else if (collision.gameObject.CompareTag("fire_normal"))
        {
            master_blood -= normal_hurt;
        }
        else if (collision.gameObject.CompareTag("skill_1"))
        {
            master_blood -= gun1_skill1_hurt;
        }
        else if (collision.gameObject.CompareTag("skill_2"))
        {
            master_blood -= gun1_skill2_hurt;
        }
        else if (collision.gameObject.CompareTag("skill_3"))
        {
            master_blood -= gun1_skill3_hurt;
        }
        else if (collision.gameObject.CompareTag("gun_2_skill_1"))
        {
            master_blood -= gun2_skill1_hurt;

        }
        else if (collision.gameObject.CompareTag("gun_2_skill_2"))
        {
            master_blood -= gun2_skill2_hurt;

        }
        else if (collision.gameObject.CompareTag("gun_2_skill_3"))
        {
            master_blood -= gun2_skill3_hurt;

        }
        else if (collision.gameObject.CompareTag("gun_a_skill1"))
        {
            master_blood -= guna_skill1_hurt;
        }
        else if (collision.gameObject.CompareTag("gun_a_skill2"))
        {
            master_blood -= guna_skill2_hurt;
        }
        else if (collision.gameObject.CompareTag("gun_a_skill3"))
        {
            master_blood -= guna_skill3_hurt;
        }
        else if (collision.gameObject.CompareTag("ad_skill"))
        {
            master_blood -= 100;
        }
    }
    /// <summary>
    /// Keeps the agent stopped and resets the cooldown each physics step while an "aim" collider
    /// stays inside, so walking resumes no sooner than 1.8 s after the last contact callback.
    /// </summary>
    void OnTriggerStay(Collider collision)
    {
        if (collision.gameObject.tag == "aim")
        {
            animator.SetBool("attack", true);
            animator.SetBool("idle", false);
            agent.isStopped = true;
            currentCoolDown = definite_wait_time;
        }
    }
    /// <summary>
    /// Any collider leaving ends the attack and arms the resume check in Update. resume_after_wait
    /// stays true from then on.
    /// </summary>
    void OnTriggerExit(Collider collision)
    {
        animator.SetBool("attack", false);
        animator.SetBool("idle", true);
        resume_after_wait = true;
    }
    #endregion

    #region 死亡处理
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
    /// Matches children by name one level at a time; a dst child without a same-named direct child
    /// in src keeps its instantiated pose.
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
