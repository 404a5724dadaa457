using System;
using System.Collections.Generic;
using UnityEngine;

namespace PIPE_PACKAGE
{
    /// <summary>
    /// The pieces' prefabs, one for each entry of Resources ItemDB. They sit under an inactive holder,
    /// as prefabs stay out of the scene, and their clones come out active.
    /// </summary>
    public class ItemDB
    {
        public List<Item> itemList = new List<Item>();

        [Serializable]
        class Entry
        {
            public int ID;
            public string name;
            public bool isKeyItem;
            public bool specItem;
        }

        [Serializable]
        class Entries
        {
            public List<Entry> itemList;
        }

        public static ItemDB LoadDB()
        {
            Entries entries = JsonUtility.FromJson<Entries>(Resources.Load<TextAsset>("ItemDB").text);
            GameObject holder = new GameObject("ItemDB");
            holder.SetActive(false);
            ItemDB itemDB = new ItemDB();
            foreach (Entry entry in entries.itemList)
            {
                GameObject prefab = new GameObject(entry.name);
                prefab.transform.SetParent(holder.transform);
                Item item = prefab.AddComponent<Item>();
                item.ID = entry.ID;
                item.isKeyItem = entry.isKeyItem;
                item.specItem = entry.specItem;
                itemDB.itemList.Add(item);
            }
            return itemDB;
        }
    }
}
