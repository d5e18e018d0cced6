/*
 * Keeps a static registry of pools keyed by name. Both CreatePoolEntity overloads return the
 * entity registered under a name, or add a new T component and register it. DestroyPool
 * unregisters one pool and destroys its GameObject, and Clear does this for every name. PoolEntity
 * must be a Component, since T is added with AddComponent.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PoolManagerNs
{
    /// <summary>
    /// 对象池管理器
    /// 对象池类型需继承于PoolEntity
    /// 基本使用方法：
    /// 1、对象池建立及获取：PoolManager.CreatePoolEntity<继承于PoolEntity类的类名>(对象池名字)
    /// 2、对象池对象创建：对象池.Catch<继承于PoolUnit类的类名>()
    /// </summary>
    public static class PoolManager
    {
        private static Dictionary<string, PoolEntity> poolList = new Dictionary<string, PoolEntity>();


        /// <summary>
        /// 创建对象池实例
        /// 对象池物体不能重名 且继承于PoolEntity类
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name"></param>
        /// <param name="parent"></param>
        /// <returns></returns>
        public static T CreatePoolEntity<T>(string name, Transform parent = null) where T : PoolEntity
        {
            PoolEntity poolEntity = null;
            poolList.TryGetValue(name, out poolEntity);
            if (poolEntity == null)
            {
                GameObject obj = new GameObject(name);

                if (parent)
                {
                    obj.transform.SetParent(parent);
                }

                poolEntity = obj.AddComponent<T>();
                poolList.Add(name, poolEntity);
            }

            // If the name is registered with a different PoolEntity type, the cast yields null.
            return poolEntity as T;
        }
        
        /// <summary>
        /// 覆盖物体创建对象池
        /// GameObject必须继承于PoolEntity类
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="go"></param>
        /// <returns></returns>
        public static T CreatePoolEntity<T>(GameObject go) where T : PoolEntity
        {
            PoolEntity poolEntity = null;
            poolList.TryGetValue(go.name, out poolEntity);
            if (poolEntity == null)
            {
                // The pool is added to the caller's own object, so DestroyPool on this name
                // destroys that object.
                poolEntity = go.AddComponent<T>();
                poolList.Add(go.name, poolEntity);
            }

            return poolEntity as T;
        }

        /// <summary>
        /// 销毁对象池
        /// </summary>
        /// <param name="poolName"></param>
        public static void DestroyPool(string poolName)
        {
            PoolEntity poolEntity = null;
            poolList.TryGetValue(poolName, out poolEntity);
            if (poolEntity != null)
            {
                poolList.Remove(poolName);
                // Unity's bool check skips objects already destroyed elsewhere; the entry is
                // removed either way.
                if (poolEntity)
                {
                    GameObject.DestroyImmediate(poolEntity.gameObject);
                }
            }
        }

        /// <summary>
        /// 清空所有池
        /// </summary>
        public static void Clear()
        {
            // The keys are copied because DestroyPool removes from poolList, and changing a
            // Dictionary while enumerating it throws InvalidOperationException.
            List<string> keys = new List<string>();
            keys.AddRange(poolList.Keys);

            foreach (string str in keys)
            {
                DestroyPool(str);
            }
        }
    }
}
