/*
 * Builds a level's board under this object. It makes one Tile per cell, each with a checkerboard
 * ground sprite and a collider, plus, for an ID of 0 or more, a clone of the matching ItemDB piece
 * turned to its stored rotation. Tiles and pieces are both direct children of the board, and
 * ClearTileObject destroys them all. Awake must run before Init.
 */
using UnityEngine;

namespace PIPE_PACKAGE
{
    /// <summary>
    /// The play board: builds a level's tiles from its LevelData, laid out as TileManagerHint lays out
    /// its copy, and clears them.
    /// </summary>
    public class TileManager : MonoBehaviour
    {
        public static TileManager instance;
        public Tile[,] tilesArray;
        public float itemWidth = 2.56f;
        public float itemHeight = 2.56f;
        public int maxRows = 9, maxCols = 9;
        protected ItemDB itemDB;

        void Awake()
        {
            instance = this;
            itemDB = ItemDB.LoadDB();
        }

        public void Init(LevelData levelData)
        {
            maxRows = levelData.maxRows;
            maxCols = levelData.maxCols;
            tilesArray = new Tile[maxRows, maxCols];
            // 2.56 / 1.98 gives a scale of about 1.293, applied to both tiles and pieces.
            float scaleTile = itemWidth / 1.98f;
            for (int row = 0; row < maxRows; row++)
            {
                for (int col = 0; col < maxCols; col++)
                {
                    // itemList is row-major, as TileManagerHint reads it.
                    ItemData itemData = levelData.itemList[row * maxCols + col];
                    // Cell row 2, col 3 sits at (7.68, -5.12): columns go right and rows go down.
                    Vector2 place = new Vector2(col * itemWidth, -row * itemHeight);
                    GameObject tileGo = new GameObject("Tile_" + row + "_" + col);
                    tileGo.transform.SetParent(transform, false);
                    tileGo.transform.localPosition = place;
                    tileGo.transform.localScale = new Vector3(scaleTile, scaleTile, 1);
                    // Cells where row + col is even get ground1, so (0,0) and (1,1) share a
                    // sprite.
                    tileGo.AddComponent<SpriteRenderer>().sprite = (row + col) % 2 == 0 ? levelData.ground1 : levelData.ground2;
                    tileGo.AddComponent<BoxCollider2D>().size = new Vector2(itemWidth, itemHeight);
                    Tile tile = tileGo.AddComponent<Tile>();
                    tile.row = row;
                    tile.col = col;
                    tilesArray[row, col] = tile;
                    if (itemData.ID >= 0)
                    {
                        // The clone is made at place and then parented with false, so place
                        // becomes its local position, level with its tile.
                        GameObject itemGo = Instantiate(itemDB.itemList.Find(item => item.ID == itemData.ID).gameObject, place, Quaternion.identity);
                        itemGo.transform.SetParent(transform, false);
                        itemGo.transform.localScale = new Vector3(scaleTile, scaleTile, 1);
                        tile.item = itemGo.GetComponent<Item>();
                        tile.item.SetRotation(itemData.rotation);
                        tile.item.SetTile(tile);
                    }
                }
            }
        }

        public void ClearTileObject()
        {
            tilesArray = null;
            // Goes backwards because DestroyImmediate removes each child at once, which would
            // shift the later indices.
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                DestroyImmediate(transform.GetChild(i).gameObject);
            }
        }
    }
}
