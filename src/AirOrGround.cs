/*
 * Sets the ground flag on each rotateinair found at start: true while this trigger overlaps a
 * "Ground"-tagged collider, false once it leaves one.
 */
using UnityEngine;

public class AirOrGround : MonoBehaviour
{

    public rotateinair[] button;
    // Use this for initialization
    void Start()
    {
        // Collected only once, so instances spawned later are never updated.
        button = FindObjectsOfType<rotateinair>();
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Ground")
        {
            foreach (rotateinair a in button)
            {
                a.ground = false;
            }
        }
    }

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Ground")
        {
            foreach (rotateinair a in button)
            {
                a.ground = true;
            }

        }
    }
}
