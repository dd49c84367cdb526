/*
 * Shows a paged global leaderboard in a fixed set of row elements. Start resets the window to
 * entries 0 to 10 and hides both page buttons. Pagination moves the window and calls FireListener,
 * which blanks the rows and asks IdNetManager for the list, passing this listener. ResultListener
 * fills the rows for the current window from a List<Highscore>, shows the stored global score and
 * toggles Next and Prev from the window's position.
 */
using UnityEngine;
using IdNet;
using System.Collections.Generic;

public class IdNetLeaderBoardListener : AMenuControlListener 
{
    /// <summary>
    /// Rows are indexed from the window start, so the array needs at least upperLimit minus
    /// resultOffset entries, ten with the default window.
    /// </summary>
    public IdNetLeaderBoardGuiElement[] IdNetLeaderBoardGuiElements;
    
    public MenuText GlobalScore;


    public GameObject NextScorePage;
    public GameObject PrevScorePage;
    
    public int resultLimit;
    private int totalResults;
    public int resultOffset = 0;
    /// <summary>
    /// Exclusive end of the window: rows show list entries from resultOffset up to, but not
    /// including, this index.
    /// </summary>
    private int upperLimit;


    public void Start() {
        resultOffset = 0;
        upperLimit = resultOffset + 10;

        PrevScorePage.gameObject.SetActive(false);
        NextScorePage.gameObject.SetActive(false);
    }

    public override void FireListener ()
    {
        if (GlobalScore != null)
        {
            GlobalScore.Text = "-";
        }

        foreach (IdNetLeaderBoardGuiElement e in IdNetLeaderBoardGuiElements)
        {
            e.Name.Text = "-";
            e.Score.Text = "-";
            e.Time.Text = "-";
        }

        //request controller
        IdNetManager.I.LoadLeaderBoardList(this);
    }

    /// <summary>
    /// The start moves by offset while the end always moves by ten, so the window stays ten wide
    /// only when offset is ten; e.g. from 0..10, Next with 10 gives 10..20 and a following Prev
    /// with 10 returns to 0..10.
    /// </summary>
    public void Pagination(string direction, int offset) {

        if (direction == "Next") {
            resultOffset += offset;
            upperLimit += 10;
        } else {
             resultOffset -= offset;
             upperLimit -= 10;

             if (resultOffset <= 0) {
                resultOffset = 0;
            }
        }

        FireListener();
    }


    public override void ResultListener(object result)
    {
        if(result != null && result is List<Highscore>)
        {
            // Read from PlayerPrefs under the app-specific key, defaulting to 0 when nothing is
            // stored.
            int globalScore = PlayerPrefs.GetInt(IdNetManager.I.GetAppKey(IdNetManager.IdNetConstants.FIELD_GLOBAL_SCORE), 0);

            if (GlobalScore != null)
            {
                GlobalScore.Text = globalScore.ToString();
            }

            List<Highscore> highScoreList = (List<Highscore>)result;

            foreach (IdNetLeaderBoardGuiElement guiElement in IdNetLeaderBoardGuiElements)
            {
                guiElement.Position.Text = "-";
                guiElement.Name.Text = "-";
                guiElement.Score.Text = "-";
                guiElement.Time.Text = "-";
            }
            

            // Next shows only while the list goes past the window's end, e.g. with 25 scores and a
            // window of 10 to 20, upperLimit 20 is below 25, so Next stays.
            if(upperLimit >= highScoreList.Count) {
                NextScorePage.gameObject.SetActive(false);
            } else {
                NextScorePage.gameObject.SetActive(true);
            }
            
            // Prev appears whenever the window does not start at the first entry.
            if(resultOffset <= 0) {
                PrevScorePage.gameObject.SetActive(false);
            } else {
                PrevScorePage.gameObject.SetActive(true);
            }


            for (int i = resultOffset; i < upperLimit; i++)
            {
                if(highScoreList.Count > i)
                {
                    Highscore score = highScoreList[i];
                    // The row index is i minus the offset and the shown rank is one-based, e.g. i
                    // 10 with offset 10 fills row 0 labelled "11.".
                    IdNetLeaderBoardGuiElements[i - resultOffset].Position.Text = "" + (i+1) + ".";
                    IdNetLeaderBoardGuiElements[i - resultOffset].Name.Text = score.Nickname;
                    IdNetLeaderBoardGuiElements[i - resultOffset].Score.Text = "" + score.Score;
                    IdNetLeaderBoardGuiElements[i - resultOffset].Time.Text = "" + score.UpdatedAtDt.ToShortDateString();
                }
                else
                {
                    // Stops at the end of the list, leaving later rows as the dashes set above.
                    break;
                }
            }
            
        }
    }

    [System.Serializable]
    public class IdNetLeaderBoardGuiElement
    {
        public MenuText Position;
        public MenuText Name;
        public MenuText Score;
        public MenuText Time;
    }

}
