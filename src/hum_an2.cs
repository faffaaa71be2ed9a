/*
 * Drives the character's Animator from the Horizontal, Vertical and Fire1 buttons by setting four
 * bool parameters, idle, run, fire_idle and fire_walking, on the frame a button goes down or up.
 * Update is a single else-if chain, so each frame applies at most one branch, and the Horizontal
 * tests at the top take priority over all later ones.
 */
using UnityEngine;

public class hum_an2 : MonoBehaviour
{
    /// <summary>
    /// Fetched in Start from the same GameObject; Update and btnstart both rely on it.
    /// </summary>
    protected Animator animator;

    void Start()
    {
        animator = GetComponent<Animator>();
        animator.SetBool("idle", true);
    }

    // Update is called once per frame
    void Update()
    {

        // GetButtonDown and GetButtonUp are true only on the frame of the change, so the
        // parameters keep their values until the next press or release.
        if (Input.GetButtonDown("Horizontal"))
        {
            // The Horizontal branches touch only idle and run; fire_idle and fire_walking keep
            // whatever an earlier frame set.
            animator.SetBool("idle", false);
            animator.SetBool("run", true);
        }
        else if (Input.GetButtonUp("Horizontal"))
        {
            animator.SetBool("idle", true);
            animator.SetBool("run", false);
        }
        else if (Input.GetButtonDown("Vertical") && Input.GetButtonDown("Fire1") && Input.GetButtonUp("Horizontal"))
        {
            animator.SetBool("idle", false);
            animator.SetBool("run", false);
            animator.SetBool("fire_idle", false);
            animator.SetBool("fire_walking", true);
        }
        else if (Input.GetButtonDown("Vertical") && Input.GetButtonDown("Fire1"))
        {
            animator.SetBool("idle", false);
            animator.SetBool("run", false);
            animator.SetBool("fire_idle", false);
            animator.SetBool("fire_walking", true);
        }
        else if (Input.GetButtonDown("Horizontal") && Input.GetButtonDown("Fire1"))
        {
            animator.SetBool("idle", false);
            animator.SetBool("run", false);
            animator.SetBool("fire_idle", false);
            animator.SetBool("fire_walking", true);
        }
        else if (Input.GetButtonDown("Vertical"))
        {
            animator.SetBool("idle", false);
            animator.SetBool("run", true);
            animator.SetBool("fire_idle", false);
            animator.SetBool("fire_walking", false);
        }
        else if (Input.GetButtonUp("Vertical"))
        {
            animator.SetBool("run", false);
            animator.SetBool("idle", true);
            animator.SetBool("fire_idle", false);
            animator.SetBool("fire_walking", false);
        }
        else if (Input.GetButtonDown("Fire1"))
        {
            // Fire1 alone selects the standing-fire state, reached only if no movement button
            // changed on this frame.
            animator.SetBool("idle", false);
            animator.SetBool("run", false);
            animator.SetBool("fire_idle", true);
            animator.SetBool("fire_walking", false);
        }
        else if (Input.GetButtonUp("Fire1"))
        {
            animator.SetBool("idle", true);
            animator.SetBool("run", false);
            animator.SetBool("fire_idle", false);
            animator.SetBool("fire_walking", false);
        }
    }


    public void btnstart()
    {

        // Sets the running state outright, without reading input, and clears both firing flags.
        animator.SetBool("idle", false);
        animator.SetBool("run", true);
        animator.SetBool("fire_idle", false);
        animator.SetBool("fire_walking", false);

    }
}
