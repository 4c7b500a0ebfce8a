/*
 * Chooses moves for the 1 side of a nine-cell tic-tac-toe array (0 empty, 1 and -1 the two sides)
 * by exhaustive negamax search. Trial marks go into the caller's array and are reset to 0 before
 * returning. Checkwin reuses win to tell whether any line can still be completed.
 */
using UnityEngine;

public class AI : MonoBehaviour {

    public int win(int[] board) {
        int[,] wins = new int[,] { { 0, 1, 2}, { 3, 4, 5}, { 6, 7, 8}, { 0, 3, 6}, { 1, 4, 7}, { 2, 5, 8}, { 0, 4, 8}, { 2, 4, 6} };

        for (int i = 0; i < 8; i++) {
            if (board[wins[i, 0]] != 0 && board[wins[i, 0]] == board[wins[i, 1]] && board[wins[i, 0]] == board[wins[i, 2]])
                return board[wins[i, 2]];
        }
        return 0;
    }

    public int minimax(int[] board, int player) {
        int winner = win(board);
        // Scores the position for the side to move, so a line just completed by the opponent gives
        // -1.
        if (winner != 0) return winner * player;

        int move = -1;
        int score = -2;
        for (int i = 0; i < 9; i++) {
            if (board[i] == 0) {
                board[i] = player;
                int thisScore = -minimax(board, player * -1);
                if (thisScore > score) {
                    score = thisScore;
                    move = i;
                }
                board[i] = 0;
            }
        }
        // move stays -1 only when no cell is empty, which is a draw.
        if (move == -1) return 0;
        return score;
    }

    public int computerMove(int[] board) {
        int move = -1;
        int score = -2;

        for (int i = 0; i < 9; i++) {
            if (board[i] == 0) {
                board[i] = 1;
                int thisScore = -minimax(board, -1);
                board[i] = 0;
                // Strict > keeps the lowest cell among equal scores.
                if (thisScore > score) {
                    score = thisScore;
                    move = i;
                }

            }
        }
        return move;
    }

    /// <summary>
    /// Gives 1 if some alternating continuation, player first, completes any line for either side;
    /// 0 means a sure draw.
    /// </summary>
    public int Checkwin(int[] board, int player) {
        int winner = win(board);
        if (winner != 0) return 1;
        int draw = 0;
        for (int i = 0; i < 9; i++) {
            if (board[i] == 0) {
                board[i] = player;
                int thisScore = Checkwin(board, -1 * player);
                board[i] = 0;
                if (thisScore > draw) draw = thisScore;
            }
        }
        return draw;
    }
}
