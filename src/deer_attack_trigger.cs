/*
 * Shows the trigger object half a second after an "aim"-tagged collider enters this object's
 * trigger volume. It hides the object when an "aim" or "zomb" collider stays or leaves, or when a
 * "zomb" collider enters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class deer_attack_trigger : MonoBehaviour {
    public GameObject trigger;
    // Use this for initialization
    void Start()
    {
        // Starts hidden; LateCall is the only code here that shows it.
        trigger.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "aim")
        {
            StartCoroutine(LateCall());
        }
        else if(other.gameObject.tag == "zomb")
        {
            trigger.SetActive(false);
        }
    }
    /// <summary>
    /// Runs every physics step while a tagged collider is inside, so a trigger shown by LateCall is
    /// hidden again at the next step if the "aim" collider is still there.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "aim")
        {
            trigger.SetActive(false);
        }
        else if (other.gameObject.tag == "zomb")
        {
            trigger.SetActive(false);
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "aim")
        {
            trigger.SetActive(false);
        }
        else if (other.gameObject.tag == "zomb")
        {
            trigger.SetActive(false);

        }
    }
    IEnumerator LateCall()
    {

        yield return new WaitForSeconds(0.5f);

        trigger.SetActive(true);

    }
}
