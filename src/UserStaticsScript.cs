/*
 * Fills a user statistics dialog from a JsonUtils.UserStats record and lets its close button hide
 * it. Awake stores the component in the static Instance so other code can reach it.
 * InitializeUserStatsData starts a coroutine to fetch the profile picture, then writes the
 * balance, game counts, name and three per-row results into the text fields. Amounts containing a
 * minus sign get lostColor, others wonColor.
 */
using AssemblyCSharp;
using JsonData;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UserStaticsScript : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; a later instance overwrites it.
    /// </summary>
    public static UserStaticsScript Instance;

    public Image ImagePic;

    public Text TextCoinBalance, TextCoinBalanceWonLost, TextGamesPlayed, TextGamesWon, TextGamesLost;

    public Text TextAmountDay1, TextAmountDay2, TextAmountDay3, TextWonLost1, TextWonLost2, TextWonLost3, TextUserName;

    public Button ButtonCloseDialogUserStatics;

    public Color lostColor, wonColor;

    /// <summary>
    /// Waits for the request, builds a sprite covering the whole texture with its pivot at the
    /// lower-left corner, disposes the request, and assigns the sprite only if the target image
    /// still exists.
    /// </summary>
    public IEnumerator DownloadImage(Image image, string url)
    {
        var www = new WWW(url);
        yield return www;
        Sprite tempSprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0, 0));
        www.Dispose();

        if (image != null)
            image.sprite = tempSprite;
    }


    private void Awake()
    {
        Instance = this;
    }

    public void InitializeUserStatsData(JsonUtils.UserStats data)
    {
        StartCoroutine(DownloadImage(ImagePic, data.Pic));
        TextCoinBalance.text = data.BalanceCoin;
        // "-250" contains "-" and gets lostColor, while "250" gets wonColor; the text written is
        // the same either way.
        if (data.WonCoin.Contains("-"))
        {
            TextCoinBalanceWonLost.color = lostColor;
            TextCoinBalanceWonLost.text = "" + data.WonCoin;
        }
        else
        {
            TextCoinBalanceWonLost.color = wonColor;
            TextCoinBalanceWonLost.text = "" + data.WonCoin;
        }
        TextGamesPlayed.text = data.GamePlayed;
        TextGamesWon.text = data.GameWon;
        TextGamesLost.text = data.GameLost;
        TextUserName.text = data.Name;

        // Reads GameStatics entries 0 to 2, one per row of fields, so the list needs at least
        // three entries.
        for (int i = 0; i < 3; i++)
        {
            if (i == 0)
            {
                TextWonLost1.text = data.GameStatics[i].GameStatue;
                if (data.GameStatics[i].Coin.Contains("-"))
                {
                    TextAmountDay1.color = lostColor;
                    TextAmountDay1.text = "" + data.GameStatics[i].Coin;
                }
                else
                {
                    TextAmountDay1.color = wonColor;
                    TextAmountDay1.text = "" + data.GameStatics[i].Coin;
                }
            }

            if (i == 1)
            {
                TextWonLost2.text = data.GameStatics[i].GameStatue;
                if (data.GameStatics[i].Coin.Contains("-"))
                {
                    TextAmountDay2.color = lostColor;
                    TextAmountDay2.text = "" + data.GameStatics[i].Coin;
                }
                else
                {
                    TextAmountDay2.color = wonColor;
                    TextAmountDay2.text = "" + data.GameStatics[i].Coin;
                }
            }
            if (i == 2)
            {
                TextWonLost3.text = data.GameStatics[i].GameStatue;

                if (data.GameStatics[i].Coin.Contains("-"))
                {
                    TextAmountDay3.color = lostColor;
                    TextAmountDay3.text = "" + data.GameStatics[i].Coin;
                }
                else
                {
                    TextAmountDay3.color = wonColor;
                    TextAmountDay3.text = "" + data.GameStatics[i].Coin;
                }
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // Hides the dialog rather than destroying it, so it can be shown and filled again.
        ButtonCloseDialogUserStatics.onClick.AddListener(() =>
        {
            this.gameObject.SetActive(false);
        });
    }

}
