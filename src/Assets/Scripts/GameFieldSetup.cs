/*
 * Creates the 16 cells from a prefab as a 4x4 grid centred on this object, with cell i at column i
 * % 4 and row i / 4, then passes them to GameFieldController and destroys itself.
 */
using UnityEngine;

public class GameFieldSetup : MonoBehaviour
{
    [SerializeField] private GameObject itsCellPrefab;

    /// <summary>
    /// By Start, every Awake in the scene, including GameSpriteProvider's, has already run.
    /// </summary>
    private void Start()
    {
        var trans = transform;
        var spr = GameSpriteProvider.GetCell();
        var cells = new GameCellController[16];
        GameCellController.SetupClass(GameSpriteProvider.GetNumber());
        for (int i = 0; i < 16; ++i) {
            var x = i % 4;
            var y = i / 4;
            var cellObject = Instantiate(itsCellPrefab, trans);
            cellObject.name = "GameCell_" + x + "_" + y;
            cellObject.transform.localPosition = new Vector3(x - 1.5f, y - 1.5f, 0f);
            cellObject.transform.Find("CellBack").GetComponent<SpriteRenderer>().sprite = spr;
            cellObject.transform.Find("CellBack").GetComponent<SpriteRenderer>().size = new Vector2(1f, 1f);

            cells[i] = cellObject.GetComponent<GameCellController>();
        }
        GetComponent<GameFieldController>().SetGameCell(cells);

        Destroy(this);
    }
}
