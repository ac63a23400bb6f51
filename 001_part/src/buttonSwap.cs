/*
 * Renames this object between buttonRight and buttonLeft while Score.poisoned is set, and restores
 * the original name otherwise. Any start name other than buttonRight swaps to buttonRight.
 */
using UnityEngine;

public class buttonSwap : MonoBehaviour
{
    string origName;
    string poisonName;

    public void Start()
    {
        origName = gameObject.name;
        if (origName == "buttonRight") poisonName = "buttonLeft";
        else poisonName = "buttonRight";
    }

    public void Update()
    {
        if (Score.poisoned) gameObject.name = poisonName;
        else gameObject.name = origName;
    }
}
