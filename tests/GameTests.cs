/*
 * xUnit tests that drive both boards through Scene and call the A.I's methods on raw arrays. xUnit
 * runs the constructor before each test, reloading the menu from which the test opens a board.
 * Play sends cell indices to the open board's State; Cells joins the nine labels with '.' for an
 * empty one, and Lines gives 1 for each lit win line.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests {
    public GameTests() {
        SceneManager.host = Scene.Load;
        SceneManager.LoadScene(0);
    }

    static void Play(params int[] cells) {
        foreach (int cell in cells) Scene.script.State(cell);
    }

    static string Cells() {
        return string.Concat(Scene.cells.Select(c => c.GetComponentInChildren<Text>().text.PadRight(1, '.')));
    }

    static string Lines() {
        return string.Concat(Scene.winline.Select(l => l.GetComponent<SpriteRenderer>().color.a > 0 ? "1" : "0"));
    }

    [Fact]
    public void MenuOpensEachBoardAndComesBack() {
        Scene.menu.againstFriend();
        Assert.IsType<boardF>(Scene.script);
        Scene.menu.againstAI();
        Assert.IsType<board>(Scene.script);
        Scene.menu.LoadMain();
        Assert.Null(Scene.script);
    }

    [Fact]
    public void TwoPlayersPlayToAWin() {
        Scene.menu.againstFriend();
        Assert.Equal("X", Scene.announce.text);
        // The second 0 falls on a taken cell and is expected to be ignored: the cell keeps X and O
        // is still to move.
        Play(0, 0);
        Assert.Equal("X........", Cells());
        Assert.Equal("O", Scene.announce.text);
        // X ends on 0, 1 and 2, so only the top-row win line, index 0, is lit.
        Play(3, 1, 4, 2, 5);
        Assert.Equal("XXXOO....", Cells());
        Assert.Equal("Player X wins", Scene.announce.text);
        Assert.Equal("X:1", Scene.Xwin.text);
        Assert.Equal("10000000", Lines());
    }

    [Fact]
    public void TwoPlayersSpotADraw() {
        Scene.menu.againstFriend();
        Play(0, 1, 2, 3, 5, 8, 7);
        Assert.Equal("It's a nice draw!", Scene.announce.text);
        Scene.script.reload();
        Play(0, 1, 2, 3, 4, 6, 7);
        Assert.Equal("X", Scene.announce.text);
        Play(8);
        Assert.Equal("It's a draw!", Scene.announce.text);
    }

    [Fact]
    public void TheAIAnswersBlocksAndWins() {
        Scene.menu.againstAI();
        // X takes the centre and the A.I answers in corner 0; after X plays 1, it blocks the
        // column at 7.
        Play(4);
        Assert.Equal("O...X....", Cells());
        Play(1);
        Assert.Equal("OX..X..O.", Cells());
        // After X plays 2 the A.I blocks the diagonal at 6; after X plays 3 it completes 6, 7, 8
        // instead of blocking at 5.
        Play(2, 3);
        Assert.Equal("OXXXX.OOO", Cells());
        Assert.Equal("The A.I wins!", Scene.announce.text);
        Assert.Equal("O:1", Scene.Owin.text);
    }

    [Fact]
    public void ReloadClearsTheBoardAndTheOtherSideOpens() {
        Scene.menu.againstFriend();
        Play(0, 3, 1, 4, 2);
        Scene.script.reload();
        Assert.Equal(".........", Cells());
        Assert.Equal("00000000", Lines());
        Assert.Equal("X:1", Scene.Xwin.text);
        Assert.Equal("O", Scene.announce.text);
        Scene.menu.againstAI();
        // The same A.I game as above; after the reload a single O is on the board, so the A.I has
        // already opened.
        Play(4, 1, 2, 3);
        Scene.script.reload();
        Assert.Equal("O", Cells().Replace(".", ""));
        Assert.Equal("00000000", Lines());
        Assert.Equal("O:1", Scene.Owin.text);
    }

    [Fact]
    public void BoardToTextShowsTheLettersStateWrote() {
        Scene.menu.againstFriend();
        AssertRedrawn(4, 0);
        Scene.menu.againstAI();
        AssertRedrawn(4);
    }

    static void AssertRedrawn(params int[] cells) {
        Play(cells);
        string written = Cells();
        // Blanking every label makes BoardToText rebuild the letters from the board's own state.
        foreach (var cell in Scene.cells) cell.GetComponentInChildren<Text>().text = string.Empty;
        Scene.script.BoardToText();
        Assert.Equal(written, Cells());
    }

    [Fact]
    public void EvaluateFindsEachLineAndLightsItsWinline() {
        // Rows, then columns, then the two diagonals, in the order of the win line indices the
        // assertion expects.
        int[,] lines = { { 0, 1, 2 }, { 3, 4, 5 }, { 6, 7, 8 }, { 0, 3, 6 }, { 1, 4, 7 }, { 2, 5, 8 }, { 0, 4, 8 }, { 2, 4, 6 } };
        for (int line = 0; line < 8; line++) {
            Scene.menu.againstFriend();
            boardF game = Scene.script;
            game.Player1toMove = -1;
            game.Evaluate(lines[line, 0]);
            game.Evaluate(lines[line, 1]);
            Assert.Equal(1, game.Evaluate(lines[line, 2]));
            Assert.Equal(new string('0', line) + "1" + new string('0', 7 - line), Lines());
        }
    }

    [Fact]
    public void ComputerMoveTakesItsWinBeforeItBlocks() {
        // Side 1 holds 3 and 4 and side -1 holds 0 and 1, so 5 wins for side 1 while 2 would
        // block; the expected 5 puts the win first.
        Assert.Equal(5, new AI().computerMove(new[] { -1, -1, 0, 1, 1, 0, -1, 0, 0 }));
    }

    [Fact]
    public void CheckwinTellsWhetherALineCanStillBeMade() {
        int[] drawn = { -1, 1, -1, 1, 0, -1, 0, -1, 1 };
        Assert.Equal(0, new AI().Checkwin(drawn, 1) + new AI().Checkwin(drawn, -1));
        Assert.Equal(1, new AI().Checkwin(new[] { -1, 1, -1, 1, -1, 0, 1, -1, 0 }, -1));
        Assert.Equal(1, new AI().Checkwin(new[] { -1, 0, 0, 1, 1, -1, 0, -1, 1 }, 1));
    }
}
