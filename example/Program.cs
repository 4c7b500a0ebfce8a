/*
 * Runs the game as a console loop: Scene.Load serves as the scene loader, each typed command calls
 * the menu or the open board, and the board is printed again after every line.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

SceneManager.host = Scene.Load;
SceneManager.LoadScene(0);
Show();
for (string line; (line = Console.ReadLine()) != null; Show()) {
    if (line == "friend") Scene.menu.againstFriend();
    if (line == "ai") Scene.menu.againstAI();
    if (line == "menu") Scene.menu.LoadMain();
    if (line == "reload") Scene.script?.reload();
    // A single digit from 0 to 8 is a cell index, counted row by row from the top left, matching
    // the rows Show prints.
    if (line.Length == 1 && line[0] is >= '0' and <= '8') Scene.script?.State(line[0] - '0');
}

static void Show() {
    if (Scene.script == null) {
        Console.WriteLine("friend: two players\nai: against the A.I");
        return;
    }
    for (int row = 0; row < 9; row += 3)
        Console.WriteLine(string.Join("|", Scene.cells.Skip(row).Take(3).Select(c => c.GetComponentInChildren<Text>().text.PadRight(1, '.'))));
    Console.WriteLine(Scene.Xwin.text + " " + Scene.Owin.text + " " + Scene.announce.text);
    Console.WriteLine("win lines: " + string.Join(" ", Enumerable.Range(0, 8).Where(i => Scene.winline[i].GetComponent<SpriteRenderer>().color.a > 0)));
}
