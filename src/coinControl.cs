/*
 * Shows a whole number as a row of digit images, one sprite per decimal digit, and hides the slots
 * it doesn't use. changeCoin fills slots left to right and moves the coin icon to just after the
 * last digit; changeCoin2 fills them in reverse and leaves the icon where it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class coinControl : MonoBehaviour
{

    #region Members

    public Image[] scoreImg;
    public Image coinImg;
    public Image batasAkhir;
    public Sprite[] angka;

    #endregion

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void changeCoin(int coin)
    {
        string angkatext = coin.ToString();
        for (int x = 0; x < scoreImg.Length; x++)
        {
            if (x < angkatext.Length)
            {
                scoreImg[x].enabled = true;
                // Each digit's value is the index into angka, so 305 puts angka[3], angka[0] and
                // angka[5] in slots 0 to 2.
                scoreImg[x].sprite = angka[int.Parse(angkatext.Substring(x, 1))];
            }
            else
            {
                scoreImg[x].enabled = false;
            }
        }
        // With every slot filled there is no next slot to index, so the icon goes to batasAkhir
        // instead.
        if (angkatext.Length >= scoreImg.Length)
        {
            coinImg.transform.position = batasAkhir.transform.position;
        }
        else
        {
            coinImg.transform.position = scoreImg[angkatext.Length].transform.position;
        }
    }

    public void changeCoin2(int coin)
    {
        string angkatext = coin.ToString();
        for (int x = 0; x < scoreImg.Length; x++)
        {
            if (x < angkatext.Length)
            {
                scoreImg[x].enabled = true;
                // Slot x takes the x-th digit from the right, so 305 puts angka[5], angka[0] and
                // angka[3] in slots 0 to 2.
                scoreImg[x].sprite = angka[int.Parse(angkatext.Substring(angkatext.Length - x - 1, 1))];
            }
            else
            {
                scoreImg[x].enabled = false;
            }
        }
    }
}
