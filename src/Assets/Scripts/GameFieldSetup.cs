using UnityEngine;

public class GameFieldSetup : MonoBehaviour
{
    [SerializeField] private GameObject itsCellPrefab;

    private void Start()
    {
        var trans = transform;
        var spr = GameSpriteProvider.GetCell();
        var go0 = default(GameObject);
        var cells = new GameCellController[16];
        GameCellController.SetupClass(GameSpriteProvider.GetNumber());
        for (int i = 0; i < 16; ++i) {
            var x = i % 4;
            var y = i / 4;
            go0 = Instantiate(itsCellPrefab, trans);
            go0.name = "GameCell_" + x + "_" + y;
            go0.transform.localPosition = new Vector3(x - 1.5f, y - 1.5f, 0f);
            go0.transform.Find("CellBack").GetComponent<SpriteRenderer>().sprite = spr;
            go0.transform.Find("CellBack").GetComponent<SpriteRenderer>().size = new Vector2(1f, 1f);

            cells[i] = go0.GetComponent<GameCellController>();
        }
        GetComponent<GameFieldController>().SetGameCell(cells);

        Destroy(this);
    }
}
