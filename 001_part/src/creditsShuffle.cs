/*
 * Places three credit objects on three x positions from lines in a random rotation, once at Start
 * and again on each Click. A random start index is picked and each following object takes the next
 * index, wrapping from 2 back to 0, so the three objects land on three different lines.
 */
using UnityEngine;
using System;

[Serializable]
public class creditsShuffle : MonoBehaviour
{
    public Transform[] credits;
    public float[] lines;
    public int randomi;
    
    public void Start () 
    {
        // Range with integer bounds returns 0, 1 or 2; for example, 1 puts credits[0] on lines[1],
        // credits[1] on lines[2] and credits[2] on lines[0].
        randomi = UnityEngine.Random.Range(0,3);
        if(randomi>2)
        {
            randomi = 0;
        }
        // Both arrays need at least three entries, or the indexing throws.
        float pNx = lines[randomi];
        Vector3 position = credits[0].position;
        position.x = pNx;
        credits[0].position = position;
        randomi++;
        if(randomi>2)
        {
            randomi = 0;
        }
        pNx = lines[randomi];
        position = credits[1].position;
        position.x = pNx;
        credits[1].position = position;
        randomi++;
        if(randomi>2)
        {
            randomi = 0;
        }
        pNx = lines[randomi];
        position = credits[2].position;
        position.x = pNx;
        credits[2].position = position;
    }
    
    public void Click () 
    {
        randomi = UnityEngine.Random.Range(0,3);
        if(randomi>2)
        {
            randomi = 0;
        }
        float pNx = lines[randomi];
        Vector3 position = credits[0].position;
        position.x = pNx;
        credits[0].position = position;
        randomi++;
        if(randomi>2)
        {
            randomi = 0;
        }
        pNx = lines[randomi];
        position = credits[1].position;
        position.x = pNx;
        credits[1].position = position;
        randomi++;
        if(randomi>2)
        {
            randomi = 0;
        }
        pNx = lines[randomi];
        position = credits[2].position;
        position.x = pNx;
        credits[2].position = position;
    }
}
