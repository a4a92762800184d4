/*
 * Flashes a skinned mesh's first three materials between attackedColor and their starting colours
 * to show a hit. Start stores the starting colours in m; attcked, or the O key, runs turnRed,
 * which shows the hit colour twice with timeSlot seconds between each change; the P key puts the
 * stored colours straight back. Both m and the renderer's materials must have at least three
 * entries, or the indexing throws.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RedAttacked : MonoBehaviour
{
    public Color attackedColor;
    /// <summary>
    /// Starting colours of materials 0 to 2, filled in Start and used to undo the hit colour.
    /// </summary>
    public Color[] m;
    public float timeSlot = 1;
    // Start is called before the first frame update
    void Start()
    {
        m[0] = GetComponent<SkinnedMeshRenderer>().materials[0].color;
        m[1] = GetComponent<SkinnedMeshRenderer>().materials[1].color;
        m[2] = GetComponent<SkinnedMeshRenderer>().materials[2].color;
       
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.O))
        {
            attcked();
        }
        if (Input.GetKeyDown(KeyCode.P))
        {
            // Restores at once without stopping a running turnRed, which will still set its
            // remaining colours.
            GetComponent<SkinnedMeshRenderer>().materials[0].color = this.m[0];
            GetComponent<SkinnedMeshRenderer>().materials[1].color = this.m[1];
            GetComponent<SkinnedMeshRenderer>().materials[2].color = this.m[2];

        }
    }
    public void attcked()
    {
        // Each call starts a separate coroutine, so quick repeated hits run side by side; every
        // one ends on the stored colours.
        StartCoroutine("turnRed");
    }
    IEnumerator turnRed()
    {
        GetComponent<SkinnedMeshRenderer>().materials[0].color = this.attackedColor;
        GetComponent<SkinnedMeshRenderer>().materials[1].color = this.attackedColor;
        GetComponent<SkinnedMeshRenderer>().materials[2].color = this.attackedColor;
        // With timeSlot 1, the mesh shows the hit colour from 0 to 1 s, the stored colours from 1
        // to 2 s, the hit colour again from 2 to 3 s, and the stored colours after that.
        yield return new WaitForSeconds(timeSlot);
        GetComponent<SkinnedMeshRenderer>().materials[0].color = this.m[0];
        GetComponent<SkinnedMeshRenderer>().materials[1].color = this.m[1];
        GetComponent<SkinnedMeshRenderer>().materials[2].color = this.m[2];
        yield return new WaitForSeconds(timeSlot);
        GetComponent<SkinnedMeshRenderer>().materials[0].color = this.attackedColor;
        GetComponent<SkinnedMeshRenderer>().materials[1].color = this.attackedColor;
        GetComponent<SkinnedMeshRenderer>().materials[2].color = this.attackedColor;
        yield return new WaitForSeconds(timeSlot);
        GetComponent<SkinnedMeshRenderer>().materials[0].color = this.m[0];
        GetComponent<SkinnedMeshRenderer>().materials[1].color = this.m[1];
        GetComponent<SkinnedMeshRenderer>().materials[2].color = this.m[2];
    }

}
