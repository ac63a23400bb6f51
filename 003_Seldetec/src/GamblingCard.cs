/*
 * Reveals a prize card chosen from a set. Start shows the back with empty texts. A single Click
 * makes every card in otherCards show its own value through Deactivate. It then flips this card,
 * enlarges it, shows the formatted amount with a localized win message, credits myValue through
 * AdManager and shows the return button. Because Deactivate also sets clicked, the other cards
 * ignore later clicks.
 */
using UnityEngine;

public class GamblingCard : MonoBehaviour {
    public AudioSource myAudio;
    public Renderer rendi;
    public Material backMat;
    public Material frontMat;
    public Material chosenMat;
    public GameObject[] otherCards;
    public TextMesh myText;
    public int myValue = 1000;
    private string niceValue = string.Empty;
    public Renderer backside;
    public TextMesh backText;
    public TextMesh subtitle;
    public bool clicked;
    public GameObject returnButton;

    void Start() {
        if (rendi == null) {
            rendi = GetComponent<Renderer>();
        }

        if (backMat) {
            rendi.material = backMat;
        }

        backText.text = string.Empty;
        backside.enabled = true;
        myText.text = string.Empty;
        subtitle.text = string.Empty;
    }

    /// <summary>
    /// Resets the faces and stores val; the readable text is only produced later, by Parse in Click
    /// or Deactivate.
    /// </summary>
    void SetValue(int val) {
        backText.text = string.Empty;
        backside.enabled = true;
        myText.text = string.Empty;
        myValue = val;
    }

    void Click() {
        if (clicked) {
            return;
        }

        clicked = true;
        foreach (GameObject card in otherCards) {
            card.SendMessage("Deactivate");
        }

        Flip();
        Parse();
        myText.text = string.Empty + niceValue;
        backText.text = string.Empty;
        backside.enabled = false;
        // The 1.5x growth happens only once, since the clicked guard stops any second Click.
        transform.localScale *= 1.5f;
        // Looks up the YOU WON text in the table at the language index stored in PlayerPrefs.
        subtitle.text = LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")]["YOU WON"] + ": " + niceValue + "!";
        AdManager.Instance.GainMoney(myValue);
        returnButton.SetActive(true);
    }

    void Flip() {
        if (chosenMat) {
            rendi.material = chosenMat;
        }

        if (myAudio) {
            myAudio.Play();
        }
    }

    /// <summary>
    /// Splits myValue into a space-separated thousands form: 12500 gives leftSide 12 and rightSide
    /// 500, so niceValue becomes 12 500. Only 4, 5 and 6 digit values are split.
    /// </summary>
    void Parse() {
        string leftSide = string.Empty;
        string rightSide = string.Empty;
        niceValue = myValue.ToString();
        if (niceValue.Length == 4) {
            leftSide = niceValue.Substring(0, 1);
            rightSide = niceValue.Substring(1, 3);
        }
        else if (niceValue.Length == 5) {
            leftSide = niceValue.Substring(0, 2);
            rightSide = niceValue.Substring(2, 3);
        }
        else if (niceValue.Length == 6) {
            leftSide = niceValue.Substring(0, 3);
            rightSide = niceValue.Substring(3, 3);
        }

        niceValue = leftSide + " " + rightSide;
    }

    void Deactivate() {
        clicked = true;
        GetComponent<MoverCS>().enabled = false;
        if (frontMat) {
            rendi.material = frontMat;
        }

        backText.text = string.Empty;
        backside.enabled = false;
        Parse();
        myText.text = string.Empty + niceValue;
    }
}
