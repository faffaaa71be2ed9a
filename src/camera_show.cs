/*
 * Runs the weapon showroom. The camera sits at the z of one of three display objects, and left_btn
 * and right_btn move it between them along z in the order gun1, gun2, guna. Each frame Update
 * checks which display the camera is at. It then sets the skill bars, the buy or equip button, the
 * arrow buttons and the equipped-weapon lights from the static state in weapon_control. Every
 * check compares z exactly, so the camera's z must equal a display's z for any of these to update.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ProgressBar;

public class camera_show : MonoBehaviour
{
    public GameObject guna_show;
    public GameObject gun1_show;
    public GameObject gun2_show;
    /// <summary>
    /// Copied from the transform each frame so the move methods keep x and y and change only z.
    /// </summary>
    Vector3 camera_position;

    public GameObject leftbtn;
    public GameObject rightbtn;
    public GameObject buy_btnn;
    public GameObject equi_btnn;

    public GameObject light_white_a;
    public GameObject light_white_1;
    public GameObject light_white_2;

    public GameObject light_red_a;
    public GameObject light_red_1;
    public GameObject light_red_2;

    public GameObject skil_1_btn;
    public GameObject skil_2_btn;
    public GameObject skil_3_btn;

    public Image skil1_level_image;
    public Image skil2_level_image;
    public Image skil3_level_image;

    public GameObject guna_image_show;
    public GameObject gun1_image_show;
    public GameObject gun2_image_show;
    void Start()
    {
        
    }
    void Update()
    {
        camera_position = transform.position;
        // The order of these three calls does not matter: each reads only weapon_control and the
        // camera z, and each sets a separate group of objects.
        light_control();
        buy_equi_btn();
        level_btn();
       
    }

    /// <summary>
    /// Shows the image of the weapon in view and fills the three skill bars with its levels;
    /// fillAmount clamps values to 0..1. A skill's upgrade button hides once its level passes 0.9,
    /// so a level of 1.0 hides it and 0.6 shows it.
    /// </summary>
    public void level_btn()
    {
        if (transform.position.z == guna_show.transform.position.z)
        {
            guna_image_show.SetActive(true);
            gun1_image_show.SetActive(false);
            gun2_image_show.SetActive(false);
            skil1_level_image.fillAmount = weapon_control.guna_sk1_level;
            skil2_level_image.fillAmount = weapon_control.guna_sk2_level;
            skil3_level_image.fillAmount = weapon_control.guna_sk3_level;

            // A level of exactly 0.9 matches neither branch, so the button keeps the state it
            // already had.
            if (weapon_control.guna_sk1_level > 0.9f)
            {
                skil_1_btn.SetActive(false);
            }
            else if (weapon_control.guna_sk1_level < 0.9f)
            {
                skil_1_btn.SetActive(true);
            }
            if (weapon_control.guna_sk2_level > 0.9f)
            {
                skil_2_btn.SetActive(false);
            }
            else if (weapon_control.guna_sk2_level < 0.9f)
            {
                skil_2_btn.SetActive(true);
            }
            if (weapon_control.guna_sk3_level > 0.9f)
            {
                skil_3_btn.SetActive(false);
            }
            else if (weapon_control.guna_sk3_level < 0.9f)
            {
                skil_3_btn.SetActive(true);
            }
        }
        else if (transform.position.z == gun1_show.transform.position.z)
        {
            guna_image_show.SetActive(false);
            gun1_image_show.SetActive(true);
            gun2_image_show.SetActive(false);
            skil1_level_image.fillAmount = weapon_control.gun1_sk1_level;
            skil2_level_image.fillAmount = weapon_control.gun1_sk2_level;
            skil3_level_image.fillAmount = weapon_control.gun1_sk3_level;

            if (weapon_control.gun1_sk1_level > 0.9f)
            {
                skil_1_btn.SetActive(false);
            }
            else if (weapon_control.gun1_sk1_level < 0.9f)
            {
                skil_1_btn.SetActive(true);
            }
            if (weapon_control.gun1_sk2_level > 0.9f)
            {
                skil_2_btn.SetActive(false);
            }
            else if (weapon_control.gun1_sk2_level < 0.9f)
            {
                skil_2_btn.SetActive(true);
            }
            if (weapon_control.gun1_sk3_level > 0.9f)
            {
                skil_3_btn.SetActive(false);
            }
            else if (weapon_control.gun1_sk3_level < 0.9f)
            {
                skil_3_btn.SetActive(true);
            }
        }
        else if (transform.position.z == gun2_show.transform.position.z)
        {
            guna_image_show.SetActive(false);
            gun1_image_show.SetActive(false);
            gun2_image_show.SetActive(true);
            skil1_level_image.fillAmount = weapon_control.gun2_sk1_level;
            skil2_level_image.fillAmount = weapon_control.gun2_sk2_level;
            skil3_level_image.fillAmount = weapon_control.gun2_sk3_level;

            if (weapon_control.gun2_sk1_level > 0.9f)
            {
                skil_1_btn.SetActive(false);
            }
            else if (weapon_control.gun2_sk1_level < 0.9f)
            {
                skil_1_btn.SetActive(true);
            }
            if (weapon_control.gun2_sk2_level > 0.9f)
            {
                skil_2_btn.SetActive(false);
            }
            else if (weapon_control.gun2_sk2_level < 0.9f)
            {
                skil_2_btn.SetActive(true);
            }
            if (weapon_control.gun2_sk3_level > 0.9f)
            {
                skil_3_btn.SetActive(false);
            }
            else if (weapon_control.gun2_sk3_level < 0.9f)
            {
                skil_3_btn.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Left moves from guna to gun2 and from gun2 to gun1. At gun1 it sets the same z, so the
    /// camera stays where it is, and buy_equi_btn hides the left arrow there.
    /// </summary>
    public void left_btn()
    {
        if (transform.position.z == guna_show.transform.position.z)
        {
            transform.position = new Vector3(camera_position.x, camera_position.y, gun2_show.transform.position.z);
        }
        else if (transform.position.z == gun2_show.transform.position.z)
        {
            transform.position = new Vector3(camera_position.x, camera_position.y, gun1_show.transform.position.z);
        }
        else if (transform.position.z == gun1_show.transform.position.z)
        {
            transform.position = new Vector3(camera_position.x, camera_position.y, gun1_show.transform.position.z);
        }
    }

    /// <summary>
    /// Right mirrors this: gun1 goes to gun2 and gun2 goes to guna. At guna the camera stays and
    /// the right arrow is hidden.
    /// </summary>
    public void right_btn()
    {
        if (transform.position.z == guna_show.transform.position.z)
        {
            transform.position = new Vector3(camera_position.x, camera_position.y, guna_show.transform.position.z);
        }
        else if (transform.position.z == gun2_show.transform.position.z)
        {
            transform.position = new Vector3(camera_position.x, camera_position.y, guna_show.transform.position.z);
        }
        else if (transform.position.z == gun1_show.transform.position.z)
        {
            transform.position = new Vector3(camera_position.x, camera_position.y, gun2_show.transform.position.z);
        }
    }
    
    /// <summary>
    /// Lights the display of the equipped weapon red and the others white. The three checks are
    /// independent and later ones overwrite earlier ones, so with several equip flags set, gun2's
    /// pattern wins, then gun1's. With none set, the lights keep their last state.
    /// </summary>
    public void light_control()
    {
        if (weapon_control.guna_equ == true)
        {
            light_white_a.SetActive(false);
            light_white_1.SetActive(true);
            light_white_2.SetActive(true);

            light_red_a.SetActive(true);
            light_red_1.SetActive(false);
            light_red_2.SetActive(false);

        }
        if (weapon_control.gun1_equ == true)
        {
            light_white_a.SetActive(true);
            light_white_1.SetActive(false);
            light_white_2.SetActive(true);

            light_red_a.SetActive(false);
            light_red_1.SetActive(true);
            light_red_2.SetActive(false);
        }
        if (weapon_control.gun2_equ == true)
        {
            light_white_a.SetActive(true);
            light_white_1.SetActive(true);
            light_white_2.SetActive(false);
            
            light_red_a.SetActive(false);
            light_red_1.SetActive(false);
            light_red_2.SetActive(true);
        }

    }

    /// <summary>
    /// Sets the arrows and the buy or equip button for the weapon in view. Each end display hides
    /// only its own outward arrow. Both arrows turn back on only at gun2, the middle display, which
    /// every move between the ends passes through.
    /// </summary>
    public void buy_equi_btn()
    {
        if (transform.position.z == guna_show.transform.position.z)
        {
            rightbtn.SetActive(false);
            // When gun_a_buy is false, neither button changes here, so the display keeps the buy
            // and equip state left from the last weapon viewed.
            if(weapon_control.gun_a_buy == true)
            {
                buy_btnn.SetActive(false);
                equi_btnn.SetActive(true);
            }
        }
        else if (transform.position.z == gun2_show.transform.position.z)
        {
            rightbtn.SetActive(true);
            leftbtn.SetActive(true);
            if (weapon_control.gun_2_buy == true)
            {
                buy_btnn.SetActive(false);
                equi_btnn.SetActive(true);
            }else if (weapon_control.gun_2_buy == false)
            {
                buy_btnn.SetActive(true);
                equi_btnn.SetActive(false);
            }
        }
        else if (transform.position.z == gun1_show.transform.position.z)
        {
            leftbtn.SetActive(false);
            if (weapon_control.gun_1_buy == true)
            {
                buy_btnn.SetActive(false);
                equi_btnn.SetActive(true);
            }
            else if (weapon_control.gun_1_buy == false)
            {
                buy_btnn.SetActive(true);
                equi_btnn.SetActive(false);
            }
        }
    }

}
