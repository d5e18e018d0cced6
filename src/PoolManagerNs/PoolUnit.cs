/*
 * Base class for pooled objects; Restore hands the unit back to the list set by SetParentList.
 */
using UnityEngine;

namespace PoolManagerNs
{
    public class PoolUnit : MonoBehaviour
    {
        [HideInInspector] public PoolUnitStatuType unitStatu;

        protected float destroyTimer = 10;

        private PoolUnitList<PoolUnit> parentList;

        public virtual void SetParentList(object parentList)
        {
            // Any other argument type casts to null, and Restore then does nothing.
            this.parentList = parentList as PoolUnitList<PoolUnit>;
        }

        /// <summary>
        /// 返还对象池
        /// </summary>
        public virtual void Restore()
        {
            if (parentList != null)
                parentList.RestoreUnit(this);
        }
    }
}
