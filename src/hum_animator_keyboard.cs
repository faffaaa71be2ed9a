/*
 * Sets the same four Animator bool parameters from Horizontal, Vertical and Fire1 button events,
 * but through several independent if-chains run one after another each frame. A single frame can
 * therefore trigger a branch in more than one chain, and the chain that runs last decides any
 * parameter that two chains both write.
 */
using UnityEngine;

public class hum_animator_keyboard : MonoBehaviour
{
    protected Animator animator;

    void Start()
    {
        // Fetched from the same GameObject; action_hume relies on it from the first Update on.
        animator = GetComponent<Animator>();

        animator.SetBool("idle", true);
    }

    // Update is called once per frame
    void Update()
    {

        action_hume();

    }

    private void action_hume()
    {
        // Horizontal only toggles idle and run; the firing flags keep their values from earlier
        // frames.
        if (Input.GetButtonDown("Horizontal"))
        {
            animator.SetBool("idle", false);
            animator.SetBool("run", true);
        }
        else if (Input.GetButtonUp("Horizontal"))
        {
            animator.SetBool("idle", true);
            animator.SetBool("run", false);
        }

        // Tests the same events again and writes the same values, so the state is the same as
        // after the block above.
        if (Input.GetButtonDown("Horizontal"))
        {
            animator.SetBool("idle", false);
            animator.SetBool("run", true);
        }
        else if (Input.GetButtonUp("Horizontal"))
        {
            animator.SetBool("idle", true);
            animator.SetBool("run", false);
        }

        // Vertical and Fire1 pressed on the same frame take precedence over either one alone
        // within this chain.
        if (Input.GetButtonDown("Vertical") && Input.GetButtonDown("Fire1"))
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

        // Repeats the Vertical tests of the chain above without its Fire1 branches; the same
        // branch matches again, so the result is unchanged.
        if (Input.GetButtonDown("Vertical") && Input.GetButtonDown("Fire1"))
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

    }

}
