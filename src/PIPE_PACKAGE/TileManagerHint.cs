/*
 * Builds a separate, display-only copy of a level grid for the hint view. Awake loads the item
 * database, so Init must run after it. Init creates one Tile per cell from the level's flat item
 * list, adds a checkerboard background, then sizes and places the board for the current game mode
 * and logs an analytics event. Tiles hold items instantiated from database prefabs with all four
 * sides flagged as checked. GetTile and GetItem give bounds-checked access, and ClearTileObject
 * tears the board down so Init can rebuild it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Firebase.Analytics;

namespace PIPE_PACKAGE 
{

 
	public class TileManagerHint : MonoBehaviour 
	{
		/// <summary>
		/// Only the first instance to wake fills this slot; later ones leave it unchanged.
		/// </summary>
		public static TileManagerHint instance;		
		public Camera gameCamera;
		public GameObject GameFrame;
		public RectTransform btn_closeHint;
		/// <summary>
		/// 方块的预设体，数据库
		/// </summary>
		protected ItemDB itemDB;	
		/// <summary>
		/// Indexed [row, col] and reallocated by each Init at maxRows by maxCols.
		/// </summary>
		public Tile[,] tilesArray;
		/// <summary>
		/// Tiles whose item has isKeyItem set; CreateTile appends to it and only ClearTileObject
		/// empties it.
		/// </summary>
		public List<Tile> keyTilesList=new List<Tile>();

		public Sprite ground1,ground2;
		/// <summary>
		/// Background sprites: index 0 for cells where row+col is even, 1 where it is odd. ground1
		/// and ground2 play the same role for the tile sprites.
		/// </summary>
		public Sprite[] grounds;
		public Vector2 offset;
		/// <summary>
		/// World units per cell; every sprite is scaled by itemWidth/1.98, so 2.56/1.98 gives about
		/// 1.29.
		/// </summary>
		public float itemWidth=2.56f;
		public float itemHeight=2.56f; 
		public int maxRows = 9,maxCols = 9;
		void Awake()
		{
			if(instance==null)
			{
				instance=this;
			}
			itemDB = ItemDB.LoadDB();		
		}
		
		
		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="levelDB">Level Db.</param>
		public void Init(int currentLevel,LevelDB levelDB,LevelData levelData)
		{		
			// The parent is reset to the origin at scale 1 so the world positions set on children
			// below equal their local grid positions; the final position and scale are applied
			// afterwards.
			gameObject.transform.position=Vector3.zero;
			gameObject.transform.localScale =new Vector3(1f,1f,1f);
			List<ItemData> itemList=levelData.itemList;
			ground1=levelData.ground1;
			ground2= levelData.ground2;
			maxRows = levelData.maxRows;
			maxCols = levelData.maxCols;
			tilesArray = new Tile[maxRows, maxCols];				
			for (int row = 0; row < maxRows; row++)
			{
				for (int col = 0; col < maxCols; col++) 
				{
				   // The level list is flat and row-major. In a 5x5 level, row 2, col 3 reads
				   // index 2*5+3 = 13, so the list needs at least maxRows*maxCols entries.
				   CreateTile(row,col,itemList[row*maxCols+col]);
				}
			}
			
			for (int row = 0; row < maxRows; row++)
			{
				for (int col = 0; col < maxCols; col++) 
				{
					CreateBG(row,col);
				}
			}
			// A mode not listed here keeps the previous offset.
			switch(Utilsgame.ModeGame)
			{
			case Utilsgame.GameMode.MODE_5X5:
                offset=new Vector2(3f,13f);
				break;
			case Utilsgame.GameMode.MODE_7X7:
                offset=new Vector2(3f,12f);
				break;
			case Utilsgame.GameMode.MODE_9X9:
                offset=new Vector2(3f,12f);
				break;
			}
			
			// With the default item width, widthGame = 6*2.56 - 3 = 12.36. heightGame is the
			// camera's full visible height minus offset.y.
			float widthGame=6*itemWidth-offset.x;
			float heightGame = gameCamera.orthographicSize*2 - offset.y;
			float scaleW=0,scaleH=0,scaleTile=0;

			switch(Utilsgame.ModeGame)
			{
			case Utilsgame.GameMode.MODE_5X5:
				btn_closeHint.anchoredPosition=new Vector2(-116f,224f);
				GameFrame.transform.localScale=new Vector3(1.7f,1.68f,1.7f);
                // Taking the smaller of the width fit and the height fit keeps the board inside
                // both spans. The divisors come from TileManager.instance's row and column counts.
                scaleW =widthGame/(TileManager.instance.maxCols*itemWidth);
                scaleH =heightGame/(TileManager.instance.maxRows*itemHeight);
                scaleTile = scaleW < scaleH ? scaleW : scaleH;
                // The board is shifted left by half its scaled width. For 5 columns at scale s
                // that is -(4*2.56*s)/2 = -5.12s, plus 0.32. Only this mode rounds the scale to
                // one decimal, for example 0.96 to 1.0.
                gameObject.transform.position = new Vector3(-(maxCols-1)*itemWidth*scaleTile/2+0.32f,(heightGame / 2 - 2.65f), 10);
                gameObject.transform.localScale = new Vector3((float)Math.Round(scaleTile,1),(float)Math.Round(scaleTile,1),1);
				break;
			case Utilsgame.GameMode.MODE_7X7:
				btn_closeHint.anchoredPosition=new Vector2(-61f,263f);
				GameFrame.transform.localScale=new Vector3(2.05f,2f,2.1f);
                // The 7x7 and 9x9 modes add 1.5 to both spans before fitting and use the scale
                // unrounded.
                scaleW =(widthGame+1.5f)/(TileManager.instance.maxCols*itemWidth);
                scaleH =(heightGame+1.5f)/(TileManager.instance.maxRows*itemHeight);
                scaleTile = scaleW < scaleH ? scaleW : scaleH;
                gameObject.transform.position = new Vector3(-(maxCols - 1) * itemWidth * scaleTile / 2, (heightGame / 2 - 1.95f), 10);
                gameObject.transform.localScale = new Vector3(scaleTile,scaleTile, 1);
                break;
			case Utilsgame.GameMode.MODE_9X9:
				btn_closeHint.anchoredPosition=new Vector2(-61f,263f);
				GameFrame.transform.localScale=new Vector3(2.05f,2f,2.1f);
                scaleW =(widthGame+1.5f)/(TileManager.instance.maxCols*itemWidth);
                scaleH =(heightGame+1.5f)/(TileManager.instance.maxRows*itemHeight);
                scaleTile = scaleW < scaleH ? scaleW : scaleH;
				gameObject.transform.position = new Vector3(-(maxCols-1)*itemWidth*scaleTile/2,(heightGame / 2 - 1.8f), 10);
                gameObject.transform.localScale = new Vector3(scaleTile,scaleTile, 1);
				break;
			}
            FirebaseAnalytics.LogEvent("HINT GAME", "LEVEL", currentLevel);

        }
		
		/// <summary>
		/// 创建背景
		/// </summary>
		/// <param name="row">Row.</param>
		/// <param name="col">Col.</param>
		private void CreateBG(int row,int col)
		{
			// Each background brick sits at its tile's grid position on sorting layer "BrickOff",
			// order 1.
			GameObject bgItem=new GameObject("Brick_"+row+"_"+col);
			bgItem.transform.parent=this.transform;
			bgItem.AddComponent<SpriteRenderer>();
			SpriteRenderer spr=bgItem.GetComponent<SpriteRenderer>();
			spr.sortingOrder=1;
			spr.sortingLayerName="BrickOff";
			bgItem.transform.position = new Vector2(col *itemWidth, -row * itemHeight);
			float scaleTile=itemWidth/1.98f;
			// The factor multiplies the existing scale, which is 1 on a freshly created
			// GameObject.
			bgItem.transform.localScale =new Vector3(scaleTile*bgItem.transform.localScale.x,scaleTile*bgItem.transform.localScale.y,bgItem.transform.localScale.z);	
			if((row+col)%2==0)
			{
				spr.sprite=grounds[0];
			}
			else
			{
				spr.sprite=grounds[1];
			}	
			
		}
		
		
		/// <summary>
		/// 创建方块
		/// </summary>
		/// <param name="row">Row.</param>
		/// <param name="col">Col.</param>
		/// <param name="itemData">Item data.</param>
		private void CreateTile(int row, int col, ItemData itemData)
		{
			GameObject tileGo = new GameObject();
			tileGo.AddComponent<SpriteRenderer>();
			SpriteRenderer spr=tileGo.GetComponent<SpriteRenderer>();
			spr.sortingOrder=1;
			if((row+col)%2==0)
			{
				spr.sprite=ground1;
			}
			else
			{
				spr.sprite=ground2;
			}	
			// The collider matches one cell of unscaled size and shrinks or grows with the tile's
			// transform.
			tileGo.AddComponent<BoxCollider2D>();
			tileGo.GetComponent<BoxCollider2D>().size = new Vector2(itemWidth, itemHeight);
			tileGo.AddComponent<Tile>();
			
			Tile tile = tileGo.GetComponent<Tile>();
			tile.row = row;
			tile.col = col;
			tile.item = null;
			tile.name = "Tile_" + row + "_" + col;
			tilesArray[row, col] = tile;
			tileGo.transform.SetParent(this.transform);			
			tileGo.transform.position = new Vector2(col *itemWidth, -row * itemHeight);
			float scaleTile=itemWidth/1.98f;
			tileGo.transform.localScale =new Vector3(scaleTile*tileGo.transform.localScale.x,scaleTile*tileGo.transform.localScale.y,tileGo.transform.localScale.z);			
			
			// A negative ID marks an empty cell, so the tile keeps a null item.
			if(itemData.ID>= 0 )
			{
				tile.item = CreateItem(row,col,itemData);
                // GetComponentsInChildren also searches the item's own object. Every result except
                // the first entry is added to tile.childItems.
                Item[] childItems =tile.item.GetComponentsInChildren<Item>();       // 获取所有的孩子节点item
                
				foreach(Item childItem in childItems)
				{
					if(childItem!=childItems[0])
					    tile.childItems.Add(childItem);
				} 
				
				tile.item.SetTile(tile);
				// Key tiles are gathered for later lookup without a grid scan.
				if(tile.item.isKeyItem)
					keyTilesList.Add(tile);
			}
			else
			{
				tile.item = null;
			}
		}
		
		/// <summary>
		/// 根据ID创建游戏方块
		/// </summary>
		/// <returns>The item.</returns>
		/// <param name="row">Row.</param>
		/// <param name="col">Col.</param>
		/// <param name="itemData">Item data.</param>
		private Item CreateItem(int row, int col, ItemData itemData)
		{
		    GameObject itemPrefab = GetItemPrefabByID(itemData.ID);
			if(this.gameObject!=null)
			{
            GameObject itemGo = GameObject.Instantiate(itemPrefab, new Vector2(col*itemWidth, -row*itemHeight), Quaternion.identity);
			itemGo.transform.SetParent(this.transform);	
			float scaleTile=itemWidth/1.98f;
			itemGo.transform.localScale =new Vector3(scaleTile*itemGo.transform.localScale.x,scaleTile*itemGo.transform.localScale.y,itemGo.transform.localScale.z);			
			Item item = itemGo.GetComponent<Item>();
				// A specItem's listed children get all four sides flagged as well as the item
				// itself.
				if(item.specItem)
				{
					foreach (Item childItem in item.lstChild)
					{
						childItem.isTopChecked =true;
						childItem.isRightChecked = true;          // 设置相关属性为true 
						childItem.isLeftChecked = true;
						childItem.isBottomChecked = true;
					}
				}
				item.isTopChecked =true;
				item.isRightChecked = true;          // 设置相关属性为true 
				item.isLeftChecked = true;
				item.isBottomChecked = true;
				
            // The rotation is applied after the side flags are set.
            item.SetRotation(itemData.rotation); 
			return item;  
			}
			else
			{
				return null;
			}	
		}
		/// <summary>
		/// 根据方块ID获取方块
		/// </summary>
		/// <returns>The item prefab by I.</returns>
		/// <param name="ID">I.</param>
		private GameObject GetItemPrefabByID(int ID)
		{
			// This is a linear search in which the first matching ID wins; an unknown ID returns
			// null.
			for (int i=0;i<itemDB.itemList.Count;i++)
			{
				if(ID==itemDB.itemList[i].ID)
				{
					return itemDB.itemList[i].gameObject;
				}
			}
			return null;
		}
		
		
		/// <summary>
		/// 根据Row和Col获取方块
		/// </summary>
		/// <returns>The tile.</returns>
		/// <param name="row">Row.</param>
		/// <param name="col">Col.</param>
		public Tile GetTile(int row, int col)
		{
			// Out-of-range coordinates return null instead of throwing.
			if(row >= maxRows || col >= maxCols || row < 0 || col < 0)
			{
				return null;
			}
			return tilesArray[row, col];
		}
		
		
		/// <summary>
		/// Gets the item.根据row和col获取游戏方块item
		/// </summary>
		/// <returns>The item.</returns>
		/// <param name="row">Row.</param>
		/// <param name="col">Col.</param>
		public Item GetItem(int row, int col)
		{
			if(row >= maxRows || col >= maxCols || row < 0 || col < 0) 
			{
				return null;
			}
			// Returns null for empty cells as well as for out-of-range coordinates.
			return tilesArray[row, col].item;
		}
		
		
		/// <summary>
		/// 重置item的isChecked标记信息
		/// </summary>
		public  void ResetAllItemCheckedInfo()
		{
			for(int row=0; row<maxRows; row++)
			{
				for(int col=0; col<maxCols; col++)
				{
					Item item = GetItem(row, col);
					// Unity's bool conversion skips empty cells and destroyed items.
					if(item)
					{
						item.resetCheckedInfo();
					}
				}
			}
		}
		
		/// <summary>
		/// tile清除
		/// </summary>
		public  void ClearTileObject()
        {
            keyTilesList.Clear();

			for(int row=0; row<maxRows; row++)
			{
				for(int col=0; col<maxCols; col++)
				{
                    if (tilesArray[row, col] != null)
                    {
						tilesArray[row, col] = null;
                    }
                }
			}
            // The loop runs backwards because DestroyImmediate removes each child at once and
            // shifts the later indices. Immediate destruction means a following Init in the same
            // frame finds no old children.
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                DestroyImmediate(transform.GetChild(i).gameObject);
            }

        }

		
		/// <summary>
		/// 获取item能旋转的角度状态
		/// </summary>
		/// <returns>The rotation.</returns>
		/// <param name="value">Value.</param>
		private Rotation GetRotation(int value)
		{
			// Maps 1 to 4 onto quarter turns; any other value falls back to Rotation0.
			switch (value)
			{
			case 1:
				return Rotation.Rotation0;
			case 2:
				return Rotation.Rotation90;
			case 3:
				return Rotation.Rotation180;
			case 4:
				return Rotation.Rotation270;
			default:
				return Rotation.Rotation0;
			}
		}
		
	}
}
