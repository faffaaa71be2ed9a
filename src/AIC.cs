using UnityEngine;
using UnityEngine.AI;
/// <summary>
/// Holds only a target reference and has no per-frame behaviour.
/// </summary>
public class AIC: MonoBehaviour
{
    public GameObject target;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
