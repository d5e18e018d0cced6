using System.Collections.Generic;
using System;
/// <summary>
/// 数组帮组类
/// </summary>
public class ArrayHelper
{
    /// <summary>
    /// 委托 用于操作数据
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="item"></param>
    /// <returns></returns>
    public delegate bool FindHandler<T>(T item);
    /// <summary>
    /// 返回符合条件的第一个
    /// </summary>
    /// <typeparam name="T">数字类型</typeparam>
    /// <param name="array">当前数组</param>
    /// <param name="handler">查找的条件</param>
    /// <returns></returns>
    public static T Find<T>(T[] array, FindHandler<T> handler)
    {
        foreach (T item in array)
        {
            if (handler(item))
            {
                return item;
            }
        }
        // When nothing matches, this returns default(T): null for reference types, zero for
        // numbers.
        return default(T);
    }
    /// <summary>
    /// 返回符合条件的所有元素
    /// </summary>
    /// <typeparam name="T">数字类型</typeparam>
    /// <param name="array">当前数组</param>
    /// <param name="handler">查找的条件</param>
    /// <returns></returns>
    public static T[] FindAll<T>(T[] array, FindHandler<T> handler)
    {
        List<T> list = new List<T>();
        foreach (var item in array)
        {
            if (handler(item))
            {
                list.Add(item);
            }
        }
        // FindAll returns null, not an empty array, when nothing matches.
        if (list.Count > 0)
        {
            return list.ToArray();
        }
        else
        {
            return null;
        }
    }
    /// <summary>
    /// 委托 用于升降序
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <typeparam name="TKey"></typeparam>
    /// <param name="sourceObj"></param>
    /// <returns></returns>
    public delegate TKey SelectHandler<T, TKey>(T sourceObj);
    /// <summary>
    /// 升序
    /// </summary>
    /// <typeparam name="T">当前数组类型</typeparam>
    /// <typeparam name="TKey">排序字段类型</typeparam>
    /// <param name="array">当前数组</param>
    /// <param name="handler">排序字段</param>
    public static void OrderBy<T, TKey>(T[] array, SelectHandler<T, TKey> handler) where TKey : IComparable, IComparable<TKey>
    {
        // An in-place exchange sort with O(n²) comparisons. It is not stable, and the key selector
        // runs on every comparison.
        for (int i = 0; i < array.Length - 1; i++)
        {
            for (int j = i + 1; j < array.Length; j++)
            {
                if (handler(array[i]).CompareTo(handler(array[j])) > 0)
                {
                    T temp = array[i];
                    array[i] = array[j];
                    array[j] = temp;
                }
            }
        }
    }
    /// <summary>
    /// 降序
    /// </summary>
    /// <typeparam name="T">当前数组类型</typeparam>
    /// <typeparam name="TKey">排序字段类型</typeparam>
    /// <param name="array">当前数组</param>
    /// <param name="handler">排序字段类型</param>
    public static void OrderByDescending<T, TKey>(T[] array, SelectHandler<T, TKey> handler) where TKey : IComparable, IComparable<TKey>
    {
        for (int i = 0; i < array.Length - 1; i++)
        {
            for (int j = i + 1; j < array.Length; j++)
            {
                // This is the same as OrderBy with the comparison reversed, giving largest first.
                if (handler(array[i]).CompareTo(handler(array[j])) < 0)
                {
                    T temp = array[i];
                    array[i] = array[j];
                    array[j] = temp;
                }
            }
        }
    }
    /// <summary>
    /// 求最大值
    /// </summary>
    /// <typeparam name="T">数组类型</typeparam>
    /// <typeparam name="TKey">求值的字段类型</typeparam>
    /// <param name="array">当前数组</param>
    /// <param name="handler">求值字段</param>
    /// <returns></returns>
    public static T Max<T, TKey>(T[] array, SelectHandler<T, TKey> handler) where TKey : IComparable, IComparable<TKey>
    {
        // Max throws on an empty array. On ties, the earliest element is kept because only a
        // strictly greater key replaces it.
        T max = array[0];
        for (int i = 1; i < array.Length; i++)
        {
            if (handler(array[i]).CompareTo(handler(max)) > 0)
            {
                max = array[i];
            }
        }
        return max;
    }
    /// <summary>
    /// 获取数组中对应字段的最小值（该字段类型必须实现IComparable接口）
    /// </summary>
    /// <typeparam name="T">数组类型</typeparam>
    /// <typeparam name="TKey">求值的字段类型</typeparam>
    /// <param name="array">要查找最小值的数组</param>
    /// <param name="handler">具体操作要最小值的字段</param>
    /// <returns>最小值</returns>
    public static T Min<T, TKey>(T[] array, SelectHandler<T, TKey> handler) where TKey : IComparable, IComparable<TKey>
    {
        // Min throws on an empty array. On ties, the earliest element is kept.
        T min = array[0];
        for (int i = 1; i < array.Length; i++)
        {
            if (handler(array[i]).CompareTo(handler(min)) < 0)
            {
                min = array[i];
            }
        }
        return min;
    }
    /// <summary>
    /// 获取数组中符合某种条件的某个字段的值构成的新数组
    /// </summary>
    /// <typeparam name="T">源数组类型</typeparam>
    /// <typeparam name="TKey">提取字段类型</typeparam>
    /// <param name="array">要提取数组数据的源数组</param>
    /// <param name="handler">有关具体提取条件的实现</param>
    /// <returns>符合条件的某个字段构造的数组</returns>
    public static TKey[] Select<T, TKey>(T[] array, SelectHandler<T, TKey> handler)
    {
        // Select maps every element and does no filtering; the result has the same length as the
        // input.
        TKey[] tkeyArray = new TKey[array.Length];
        for (int i = 0; i < array.Length; i++)
        {
            tkeyArray[i] = handler(array[i]);
        }
        return tkeyArray;
    }
}
