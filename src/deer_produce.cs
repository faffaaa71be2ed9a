/*
 * Spawns copies of Obj_Creat at a random world position every produce_time seconds while
 * control_scene.master_numer is below control_scene.master_max, adding one to that shared count
 * per spawn.
 */
using UnityEngine;

public class deer_produce : MonoBehaviour {

    public GameObject Obj_Creat;
    public float produce_time = 2;
    private float f_Time;
    public Transform Tran_CreatPoint;
    public Vector3 V3_Random;


    // Use this for initialization
 void Start () {

    }

    // Update is called once per frame
    void Update()
    {
        V3_Random = new Vector3(Random.Range(-2.5f, 2.5f), Random.Range(-2.5f, 2.5f), Random.Range(-5.5f, 5.5f));
        // f_Time starts at 0, so the first frame spawns at once.
        f_Time -= Time.deltaTime;
        if (f_Time < 0 && control_scene.master_numer < control_scene.master_max)
        {
            Instantiate(Obj_Creat, V3_Random, Quaternion.identity);
            f_Time = produce_time;
            control_scene.master_numer += 1;
        }
    }
}
