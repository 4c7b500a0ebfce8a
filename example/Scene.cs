// Stand-in for the Unity engine's scenes: builds in code what scenes 0, 1 and 2 hold and sends Start.
using UnityEngine;
using UnityEngine.UI;

public static class Scene {
    public static main menu;
    public static dynamic script;
    public static Button[] cells;
    public static GameObject[] winline;
    public static Text announce, Xwin, Owin;

    /// <summary>
    /// Every load builds a new root and new labels, so board and scores start over; index 1 opens
    /// the two-player board, 2 the A.I board, and any other index only the menu.
    /// </summary>
    public static void Load(int buildIndex) {
        var root = new GameObject();
        menu = root.AddComponent<main>();
        script = null;
        if (buildIndex == 1) Wire(root.AddComponent<boardF>());
        if (buildIndex == 2) Wire(root.AddComponent<board>());
        root.SendMessage("Start");
    }

    static void Wire(dynamic board) {
        script = board;
        // Fills the board's own BUT array in place, so that array must already hold at least nine
        // slots when the component is added.
        cells = board.BUT;
        for (int i = 0; i < 9; i++) cells[i] = Make<Text>().gameObject.AddComponent<Button>();
        // A win line counts as lit when the alpha of its SpriteRenderer colour is above zero.
        winline = board.winline = new GameObject[8];
        for (int i = 0; i < 8; i++) winline[i] = Make<SpriteRenderer>().gameObject;
        announce = board.announce = Make<Text>();
        Xwin = board.Xwin = Make<Text>();
        Owin = board.Owin = Make<Text>();
        Xwin.text = "X:0";
        Owin.text = "O:0";
    }

    static T Make<T>() where T : Component, new() {
        return new GameObject().AddComponent<T>();
    }
}
