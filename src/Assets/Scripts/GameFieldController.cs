/*
 * Runs the 4x4 puzzle: each of twelve cutters adds one table row to all 16 cell levels, and the
 * board is solved when every cell is back at level 2. CutField is the player path, adding the cut
 * sound, a line flash, the solved check and a delayed clear sound, while ShuffleField applies 50
 * silent random cuts. OpenGame and CloseGame switch the cut, shuffle and reset buttons together.
 */
using UnityEngine;

public class GameFieldController : MonoBehaviour
{
    /// <summary>
    /// Each row gives the amount added to the 16 cells, indexed x + 4y as GameFieldSetup builds
    /// them: 1 to one line of four cells and 4, which is minus one modulo 5, to the neighbouring
    /// line. Rows 6 to 11 undo rows 2, 1, 0, 5, 4 and 3.
    /// </summary>
    private readonly int[][] itsMoveTable = {
        // Rows (local order)
        new int[]{ 1, 4, 0, 0,   1, 4, 0, 0,   1, 4, 0, 0,   1, 4, 0, 0 },
        new int[]{ 0, 1, 4, 0,   0, 1, 4, 0,   0, 1, 4, 0,   0, 1, 4, 0 },
        new int[]{ 0, 0, 1, 4,   0, 0, 1, 4,   0, 0, 1, 4,   0, 0, 1, 4 },
        // Columns (local order)
        new int[]{ 0, 0, 0, 0,   0, 0, 0, 0,   4, 4, 4, 4,   1, 1, 1, 1 },
        new int[]{ 0, 0, 0, 0,   4, 4, 4, 4,   1, 1, 1, 1,   0, 0, 0, 0 },
        new int[]{ 4, 4, 4, 4,   1, 1, 1, 1,   0, 0, 0, 0,   0, 0, 0, 0 },
        // Rows (global order)
        new int[]{ 0, 0, 4, 1,   0, 0, 4, 1,   0, 0, 4, 1,   0, 0, 4, 1 },
        new int[]{ 0, 4, 1, 0,   0, 4, 1, 0,   0, 4, 1, 0,   0, 4, 1, 0 },
        new int[]{ 4, 1, 0, 0,   4, 1, 0, 0,   4, 1, 0, 0,   4, 1, 0, 0 },
        // Columns (global order)
        new int[]{ 1, 1, 1, 1,   4, 4, 4, 4,   0, 0, 0, 0,   0, 0, 0, 0 },
        new int[]{ 0, 0, 0, 0,   1, 1, 1, 1,   4, 4, 4, 4,   0, 0, 0, 0 },
        new int[]{ 0, 0, 0, 0,   0, 0, 0, 0,   1, 1, 1, 1,   4, 4, 4, 4 },
    };
    /// <summary>
    /// Maps each cutter to one of six cut lines, so a cutter and its inverse, such as 0 and 8,
    /// flash the same line.
    /// </summary>
    private readonly int[] itsLineTable = { 0, 1, 2, 3, 4, 5,   2, 1, 0,   5, 4, 3 };

    [SerializeField] private UiButtonSwitcher[] itsCutButton = new UiButtonSwitcher[12];
    [SerializeField] private CutLineAction[] itsCutLine = new CutLineAction[6];
    [SerializeField] private UiButtonSwitcher itsShuffleButton;
    [SerializeField] private UiButtonSwitcher itsResetButton;

    private GameCellController[] itsGameCells;


    public void CutField(int theCutter)
    {
        var clearCheck = true;
        AudioClipPlayer.PlayCut();
        itsCutLine[itsLineTable[theCutter]].ShowLine();
        CutFieldIn(theCutter);
        // Clear only when all 16 cells are at level 2, the value ResetField sets.
        for (int i = 0; i < 16; ++i) {
            if (itsGameCells[i].RefLevel() != 2) {
                clearCheck = false;
                break;
            }
        }
        if (clearCheck) {
            StartCoroutine(ClearSequence());
        }
    }

    private System.Collections.IEnumerator ClearSequence()
    {
        yield return new WaitForSeconds(0.2f);
        AudioClipPlayer.PlayClear();
    }

    private void CutFieldIn(int theCutter)
    {
        for (int i = 0; i < 16; ++i) {
            itsGameCells[i].ChangeLevel(itsMoveTable[theCutter][i]);
        }
    }

    public void ResetField()
    {
        foreach (var e in itsGameCells) {
            e.SetLevel(2);
        }
    }

    public void ShuffleField()
    {
        // Random.Range with int bounds excludes 6, so only cutters 0 to 5 are drawn; no sound,
        // line flash or clear check happens here.
        for (int i = 0; i < 50; ++i) {
            var x = Random.Range(0, 6);
            CutFieldIn(x);
        }
    }

    public void OpenGame()
    {
        ShuffleField();

        foreach (var e in itsCutButton) {
            e.SetInteractable(true);
        }
        itsShuffleButton.SetInteractable(true);
        itsResetButton.SetInteractable(true);
    }

    public void CloseGame()
    {
        foreach (var e in itsCutButton) {
            e.SetInteractable(false);
        }
        itsShuffleButton.SetInteractable(false);
        itsResetButton.SetInteractable(false);
    }

    /// <summary>
    /// Must be called before any cut, shuffle or reset, since those read itsGameCells; the reset
    /// puts every cell at level 2, and each cell's first SetLevel call finds its renderers.
    /// </summary>
    public void SetGameCell(GameCellController[] theGameCells)
    {
        itsGameCells = theGameCells;
        ResetField();
    }
}
