/*
 * Reads the CurrentSpecial pref each frame. When it is above 0, every object in hideWhenSpecial is
 * deactivated and every one in showWhenSpecial is activated; otherwise the reverse happens.
 */
using UnityEngine;

public class hideIfSpecial : MonoBehaviour {

    public bool disabled = false;

    public GameObject[] hideWhenSpecial;
    public GameObject[] showWhenSpecial;

    // Use this for initialization
    public void Start () {


	
	}
    // Update is called once per frame
    public void Update()
    {
        // A missing key reads as 0, which counts as no special.
        if (PlayerPrefs.GetInt("CurrentSpecial") > 0) disabled = true;
        else disabled = false;

        if (disabled) Disabloi();
        else Enabloi();
    }

    public virtual void Disabloi()
    {
        // Each loop stops at the array length, so an empty array leaves nothing changed.
        int i = 0;
        while (true)
        {
            if (!(i < hideWhenSpecial.Length)) break;
            hideWhenSpecial[i].SetActive(false);
            i++;
        }
        int j = 0;
        while (true)
        {
            if (!(j < showWhenSpecial.Length)) break;
            showWhenSpecial[j].SetActive(true);
            j++;
        }
    }

    public virtual void Enabloi()
    {
        int i = 0;
        while (true)
        {
            if (!(i < hideWhenSpecial.Length)) break;
            hideWhenSpecial[i].SetActive(true);
            i++;
        }
        int j = 0;
        while (true)
        {
            if (!(j < showWhenSpecial.Length)) break;
            showWhenSpecial[j].SetActive(false);
            j++;
        }

    }
}
