using UnityEngine;

[System.Serializable]
public class textmeshShadow : MonoBehaviour {
	
	public TextMesh teksti;
	public TextMesh referText;
	
	// Use this for initialization
	public virtual void Start () {
	    teksti = gameObject.GetComponent<TextMesh>();
		// Mirrors referText every frame so this mesh acts as a shadow copy of that text.
		teksti.text = referText.text;
	}
	
	// Update is called once per frame
	public virtual void Update () {
	teksti.text = referText.text;
	}

    public virtual void Main()
    {
    }
}
