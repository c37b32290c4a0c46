/*
 * Wraps the process-wide HttpRuntime.Cache with static helpers to read, insert, remove one key or
 * clear all entries; every request shares that one store.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Caching;

public class CacheHelper
{
    /// <summary>
    /// 获取数据缓存
    /// </summary>
    /// <param name="CacheKey">键</param>
    public static object GetCache(string CacheKey)
    {
        Cache objCache = HttpRuntime.Cache;
        // Returns null when the key is absent or has expired.
        return objCache[CacheKey];
    }
    /// <summary>
    /// 设置数据缓存
    /// </summary>
    public static void SetCache(string CacheKey, object objObject)
    {
        Cache objCache = HttpRuntime.Cache;
        // Insert overwrites any existing entry with the same key.
        objCache.Insert(CacheKey, objObject);
    }

    /// <summary>
    /// 设置数据缓存
    /// </summary>
    public static void SetCache(string CacheKey, object objObject, TimeSpan Timeout)
    {
        Cache objCache = HttpRuntime.Cache;
        // Sliding expiration: the item is dropped after Timeout passes with no access, and
        // NotRemovable stops it being evicted under memory pressure.
        objCache.Insert(CacheKey, objObject, null, DateTime.MaxValue, Timeout, CacheItemPriority.NotRemovable, null);
    }

    /// <summary>
    /// 设置数据缓存
    /// </summary>
    public static void SetCache(string CacheKey, object objObject, DateTime absoluteExpiration, TimeSpan slidingExpiration)
    {
        Cache objCache = HttpRuntime.Cache;
        // Insert accepts only one expiration mode, so one of these must be
        // Cache.NoAbsoluteExpiration or Cache.NoSlidingExpiration.
        objCache.Insert(CacheKey, objObject, null, absoluteExpiration, slidingExpiration);
    }

    /// <summary>
    /// 移除指定数据缓存
    /// </summary>
    public static void RemoveAllCache(string CacheKey)
    {
        Cache _cache = HttpRuntime.Cache;
        // Only the given key is removed, despite the method name.
        _cache.Remove(CacheKey);
    }

    /// <summary>
    /// 移除全部缓存
    /// </summary>
    public static void RemoveAllCache()
    {
        Cache _cache = HttpRuntime.Cache;
        System.Collections.IDictionaryEnumerator CacheEnum = _cache.GetEnumerator();
        while (CacheEnum.MoveNext())
        {
            _cache.Remove(CacheEnum.Key.ToString());
        }
    }

    private static object GetPrivate(string key)
    {
       return string.IsNullOrEmpty(key) ? null : System.Web.HttpRuntime.Cache.Get(key);
    }



}
