/*
 * Parents added items to the strip; only when Redraw runs are they laid in a row by list order,
 * item i at local x = 200 * i. RemoveAllItems destroys every child object, including ones never
 * added through AddNewItem, then empties the list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Strip
{
    public class StripManager : MonoBehaviour
    {
        private const float ItemSpacing = 200;

        public List<StripItem> Items = new List<StripItem>();
        public float ScaleCoeffForDrag = 1;

        public void AddNewItem(StripItem item)
        {
            item.transform.parent = transform;
            Items.Add(item);
        }

        public void RemoveAllItems()
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                Destroy(transform.GetChild(i).gameObject);
            }
            Items.Clear();
        }

        public void Redraw()
        {
            for (int i = 0; i < Items.Count; i++)
            {
                Items[i].transform.localPosition = new Vector3(i * ItemSpacing, 0, 0);
            }
        }
    }
}
