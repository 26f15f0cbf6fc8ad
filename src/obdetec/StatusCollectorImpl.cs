/*
 * AndroidJavaProxy for a Java interface, letting the Android side call onCollectStatus to gather
 * status values from Unity. Game code registers callbacks through SetStatusCollector. On each Java
 * call, every callback fills a dictionary in registration order, and its entries are copied into
 * the Java map with put.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace obdetec
{
    internal class StatusCollectorImpl : AndroidJavaProxy
    {
        ArrayList statusCollectorFunList = new ArrayList();
        public StatusCollectorImpl() : base("com.obdetec.library.UnityStatusCollectorInterface")
        {

        }

        /// <summary>
        /// 注册状态数据收集回调
        /// </summary>
        /// <param name="statusCollectFunc">
        /// delegate(Dictionary<String, String> map) { 
        ///     map.Add("UnitySellerId", SellerId);
        ///     map.Add("UnityVersion", Version);
        ///     return map;
        /// }
        /// </param>
        internal void SetStatusCollector(Func<Dictionary<String, String>, object> statusCollectFunc)
        {
            // Callbacks accumulate for the object's lifetime; registering the same delegate twice
            // runs it twice.
            statusCollectorFunList.Add(statusCollectFunc);
        }

        /// <summary>
        /// Call By ObdeTec SDK  状态打点数据收集接口
        /// </summary>
        /// <param name="hashMapObj"></param>
        void onCollectStatus(AndroidJavaObject hashMapObj)
        {
            // The start message is logged only in debug builds.
            if (Debug.isDebugBuild)
            {
                Debug.Log("Unity层开始收集状态打点");
            }

            // A single dictionary is reused for all callbacks; the return value of each callback
            // is ignored.
            Dictionary<String, String> keyValueMap = new Dictionary<string, string>();

            // 回调给客户端需要收集的数据
            foreach (Func<Dictionary<String, String>, object> callback in statusCollectorFunList)
            {
                callback(keyValueMap);
                foreach (String key in keyValueMap.Keys)
                {
                    hashMapObj.Call<String>("put", key, keyValueMap[key]);
                }
                // Clearing after each callback keeps its entries from being put again during the
                // next callback's copy.
                keyValueMap.Clear();
            }
        }
    }
}
