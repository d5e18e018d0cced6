using System;
using System.Collections.Generic;
using UnityEngine;

namespace PoolManagerNs
{
    public enum PoolUnitStatuType
    {
        Idle,
        Work
    }

    /// <summary>
    /// A pool: Catch gives an idle unit of T, or a new one under the pool, marked in use.
    /// </summary>
    public class PoolEntity : MonoBehaviour
    {
        Dictionary<Type, PoolUnitList<PoolUnit>> lists = new Dictionary<Type, PoolUnitList<PoolUnit>>();

        public T Catch<T>() where T : PoolUnit
        {
            PoolUnitList<PoolUnit> list;
            if (!lists.TryGetValue(typeof(T), out list))
            {
                list = new PoolUnitList<PoolUnit>();
                lists.Add(typeof(T), list);
            }
            PoolUnit unit = list.units.Find(p => p.unitStatu == PoolUnitStatuType.Idle);
            if (unit == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                go.transform.SetParent(transform);
                unit = go.AddComponent<T>();
                unit.SetParentList(list);
                list.units.Add(unit);
            }
            unit.unitStatu = PoolUnitStatuType.Work;
            unit.gameObject.SetActive(true);
            return (T)unit;
        }
    }

    /// <summary>The units of one type in a pool.</summary>
    public class PoolUnitList<T> where T : PoolUnit
    {
        public List<T> units = new List<T>();

        public void RestoreUnit(T unit)
        {
            unit.unitStatu = PoolUnitStatuType.Idle;
            unit.gameObject.SetActive(false);
        }
    }
}
