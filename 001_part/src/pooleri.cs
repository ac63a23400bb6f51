/*
 * Keeps a fixed ring of pre-spawned wreck objects and reuses the oldest slot each time a new one
 * is needed.
 */
using System;
using UnityEngine;

[Serializable]
public class pooleri : MonoBehaviour
{
    public Transform hylky;
    public Transform[] hylyt;
    public int hylkyCount;
    public int laskuri;
    public Transform paalupaikka;
    public float pykalaX;
    public float pykalaZ;
    public int laneCount; //rows

    public pooleri()
    {
        // With these defaults, Start lays out 20 / 4 = 5 rows of 4 wrecks.
        hylkyCount = 20;
        pykalaX = 5.0F;
        pykalaZ = 15.0F;

        laneCount = 4;
    }

    // Use this for initialization
    public virtual void Start()
    {
        hylyt = new Transform[hylkyCount];

        // Integer division sets the row count. If hylkyCount is not a multiple of laneCount, the
        // trailing slots stay null. For example, 22 with 4 lanes fills 20 slots.
        for (var i = 0; i < hylkyCount / laneCount; i++)
        {
            for (var j = 0; j < laneCount; j++)
            {
                // The slot for lane j in row i is j + i * laneCount. Each lane is 5 further along
                // x, and each row is 15 back along z.
                hylyt[j + i * laneCount] = GameObject.Instantiate(hylky, paalupaikka.position + new Vector3(j * pykalaX, 0, i * -pykalaZ), Quaternion.identity);
                hylyt[j + i * laneCount].SendMessage("Hold");
            }
        }

    }

    // Update is called once per frame
    public virtual void Update()
    {
        if (Input.GetKeyDown("n")) Seuraava();
    }

    public virtual void Seuraava()
    {
        hylyt[laskuri].SendMessage("Hold");
        laskuri++;
        // The counter wraps to 0, so the slot that was used earliest is reused next.
        if (laskuri >= hylyt.Length) laskuri = 0;
    }

    public virtual void Uusi(Vector3 pos, Quaternion rot, Vector3 velo, float energy)
    {
        // The current slot is placed, given gravity and pushed by velo times energy before the
        // counter advances.
        hylyt[laskuri].position = pos;
        hylyt[laskuri].rotation = rot;
        hylyt[laskuri].GetComponent<Rigidbody>().useGravity = true;
        hylyt[laskuri].GetComponent<Rigidbody>().AddForce(velo * energy);
        laskuri++;
        if (laskuri >= hylyt.Length) laskuri = 0;
    }
}
