// Stand-in for the object pool asset: it keeps each returned object, inactive.
using System.Collections.Generic;
using UnityEngine;

namespace MarchingBytes
{
    public class EasyObjectPool : MonoBehaviour
    {
        public static EasyObjectPool instance;
        public List<GameObject> pooled = new List<GameObject>();

        void Awake()
        {
            instance = this;
        }

        public void ReturnObjectToPool(GameObject obj)
        {
            obj.SetActive(false);
            if (!pooled.Contains(obj)) pooled.Add(obj);
        }
    }
}
