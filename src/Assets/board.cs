/*
 * Plays tic-tac-toe between the player's X and the AI's O on nine UI buttons, mirrored in theboard
 * with -1 for X and 1 for O. Every move goes through State, which marks the cell, flips
 * Player1toMove, counts the move and asks Evaluate for a win from the running line totals in
 * score. When the turn passes to O, State calls itself with the cell from computerMove, so the AI
 * answers within the same call. Openers alternate between games.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class board : MonoBehaviour {

	/// <summary>
	/// Running sum per line in the order rows, columns, diagonal 0-4-8, diagonal 2-4-6, matching
	/// AI.win and winline; X adds +1 and O -1, so 3 or -3 is a full line.
	/// </summary>
	public int[] score = new int[8];

	public Button[] BUT = new Button[9];

    public int scorer = 0;
	public int Player1toMove = 1;

	public bool gameEnd = false;
	public Text announce;
    private AI ai = new AI();

    public Text Xwin, Owin;
    public int xwins, owins;
    int movecounter;
    /// <summary>
    /// Starts at -1 so StartP lets X open the first game.
    /// </summary>
    private int lastOpener = -1;

    public GameObject[] winline;
    public int[] theboard = new int[9];
    public void BoardToText()
	{
		string[] thetext = new string[9];
		for (int i = 0; i < 9; i++)
		{
			thetext[i] = theboard[i] + string.Empty;
			thetext[i] = thetext[i] == "0" ? string.Empty : thetext[i] == "1" ? "O" : "X";
		}			
		for (int i = 0; i < 9; i++)
			BUT[i].GetComponentInChildren<Text>().text = thetext[i];
	}

	void StartP() {
        movecounter = 0;
		for (int i = 0; i < 9; i++)
            theboard[i] = 0;
        Player1toMove = lastOpener == 1 ? -1 : 1;
        lastOpener = Player1toMove;
        if (Player1toMove == -1)
        {
            // Integer Random.Range excludes 9, giving cells 0 to 8; State places O there and turns
            // play over to X.
            State(Random.Range(0, 9));
        }
        for (int i = 0; i < 8; i++) winline[i].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
    }

    void winlin(int win)
    {
        // Shows line win at half opacity; values outside 0 to 7 change nothing.
        switch (win)
        {
            case 0: winline[win].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f); break;
            case 1: winline[win].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f); break;
            case 2: winline[win].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f); break;
            case 3: winline[win].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f); break;
            case 4: winline[win].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f); break;
            case 5: winline[win].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f); break;
            case 6: winline[win].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f); break;
            case 7: winline[win].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f); break;
        }
    }

    void Start()
    {
        StartP();
    }
	
	public void reload()
	{
        
        // Texts and totals are cleared before StartP because an AI opening runs through State,
        // which skips marked buttons, and Evaluate, which adds to score.
        for (int i = 0; i < 9; i++) BUT[i].GetComponentInChildren<Text>().text = string.Empty;
        gameEnd = false;
		for (int i = 0; i < 8; i++) score[i] = 0;
		scorer = 0;
		announce.text = string.Empty;
		Player1toMove = 1;
		StartP();
	}
	public int Evaluate(int cell)
	{
		// State flips the turn before calling this, so a finished X move sees Player1toMove -1 and
		// adds +1.
		scorer = Player1toMove == 1 ? -1 : 1;
		switch (cell)
		{
			case 0: score[0] += scorer; score[3] += scorer; score[6] += scorer; break;
			case 1: score[0] += scorer; score[4] += scorer; break;
			case 2: score[0] += scorer; score[5] += scorer; score[7] += scorer; break;
			case 3: score[1] += scorer; score[3] += scorer; break;
			case 4: score[1] += scorer;	score[4] += scorer;	score[6] += scorer;	score[7] += scorer;	break;
			case 5:	score[1] += scorer;	score[5] += scorer; break;
			case 6:	score[2] += scorer;	score[3] += scorer;	score[7] += scorer;	break;
			case 7:	score[2] += scorer;	score[4] += scorer;	break;
			case 8:	score[2] += scorer;	score[5] += scorer;	score[6] += scorer;	break;
		}

		for (int i = 0; i < 8; i++) {
			if (score[i] == 3) {
                winlin(i);
				return 1;
			}

			if (score[i] == -3)
            {
                winlin(i);
                return 2;
			}
		}
		return 0;
	}


	public void State(int Celln) {
        
        string clicked = BUT[Celln].GetComponentInChildren<Text>().text;
        print(Celln);
        if (clicked == string.Empty && gameEnd == false) {			
			if (Player1toMove == 1)
			{
				BUT[Celln].GetComponentInChildren<Text>().text = "X";
				BUT[Celln].GetComponentInChildren<Text>().color = new Color(0,0.9176f, 1, 1);
				theboard[Celln] = -1;
			}
            if (Player1toMove == -1) {
                BUT[Celln].GetComponentInChildren<Text>().text = "O";
				// O starts fully transparent and FadeIn raises its alpha.
				BUT[Celln].GetComponentInChildren<Text>().color = new Color(1f, 0.6f, 0f, 0);
                StartCoroutine(FadeIn(Celln));
                theboard[Celln] = 1;
            }
            
            Player1toMove = Player1toMove == 1 ? -1 : 1;
            movecounter++;
            int w = Evaluate(Celln);
			if (w == 1) {
				gameEnd = true;
                announce.text = "You win!";
                xwins++;
                Xwin.text = "X:" + xwins;
            }
            else if (w == 2) {
                gameEnd = true;
                announce.text = "The A.I wins!";
                owins++;
                Owin.text = "O:" + owins;

            }
            else if (movecounter > 6 && ai.Checkwin(theboard, -1*Player1toMove) == 0 && ai.Checkwin(theboard, Player1toMove) == 0) {
                // From the seventh move on, reached when Checkwin finds no continuation, with
                // either side moving next, that completes a line; a draw seen on move 7 earns the
                // nice message.
                gameEnd = true;
                announce.text = movecounter == 7 ? "It's a nice draw!" : "It's a draw!";
            }
        }

        if (Player1toMove == -1 && gameEnd == false)
        {
            State(ai.computerMove(theboard));
        }
    }
    IEnumerator FadeIn(int cell)
    {
        float elapsed = 0;
        // Each step adds twice deltaTime to alpha and once to elapsed, so the O is fully opaque
        // once elapsed reaches 0.5, and steps stop after 1.1.
        while (elapsed<1.1) {
            var cellText = BUT[cell].GetComponentInChildren<Text>();
            cellText.color = cellText.color + new Color(0, 0, 0, 2f * Time.deltaTime);
            elapsed += Time.deltaTime;
            yield return new WaitForSeconds(0.01f);
        }
        
    }
}
