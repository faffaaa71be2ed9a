/*
 * Tracks the player's health through the static control_scene.hum_blood. It resets it to 100 on
 * Start, lowers it when a trigger tagged deer_attack or zom_attack enters, and shows it on a text
 * field. Once it reaches zero or below, it destroys the player and spawns a corpse posed like it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class hum_attack : MonoBehaviour
{
    //血量
    public Text hum_blood_text;

    //受傷
    public int zom_attack;
    /// <summary>
    /// Damage per hit, set in the Inspector; each trigger entry subtracts it once.
    /// </summary>
    public int deer_attack;

    // Start is called before the first frame update
    void Start()
    {
        control_scene.hum_blood = 100;
    }

    // Update is called once per frame
    void Update()
    {
        hum_blood_text.text = Convert.ToString(control_scene.hum_blood);

        if(control_scene.hum_blood <= 0)
        {
            deadReceiver();

            Destroy(gameObject);
        }
    }

    //受傷
    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "deer_attack")
        {
            control_scene.hum_blood = control_scene.hum_blood - deer_attack;
        }
        else if (collision.gameObject.tag == "zom_attack")
        {
            control_scene.hum_blood = control_scene.hum_blood - zom_attack;

        }

    }

    private void deadReceiver()
    {

        //消滅人
        Destroy(gameObject);

        // Destroy takes effect only after the current update, so transform is still readable for
        // the replacement below.
        if (deadReplacement)
        {
            //屍體動畫
            dead = Instantiate(deadReplacement, transform.position, transform.rotation);
            CopyTransformsRecurse(transform, dead);
        }

    }

    /// <summary>
    /// For each child of the corpse whose name matches a direct child of the source, copies its
    /// world position and rotation and recurses; unmatched children keep their prefab pose.
    /// </summary>
    static private void CopyTransformsRecurse(Transform src, Transform dst)
    {
        dst.position = src.position;
        dst.rotation = src.rotation;

        for (int i = 0; i < dst.childCount; i++)
        {
            Transform curChild = src.Find(dst.GetChild(i).name);

            if (curChild)
            {
                CopyTransformsRecurse(curChild, dst.GetChild(i));
            }
        }
    }
    public Transform deadReplacement;
    private Transform dead;
}
