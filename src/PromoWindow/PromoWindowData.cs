/*
 * Holds the promo window's shared static state and a JSON array helper. JsonHelper lets Unity's
 * JsonUtility, which reads only objects at the top level, handle arrays by wrapping them in an
 * object whose Items field holds the array. PromoWindowData keeps the game list that the download
 * step fills and filters, plus the rotation index and show counter that the in-game window
 * advances. It also holds the running app's identity, which the filters compare against.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PromoWindow
{
    /// <summary>
    /// Helper for converting json list to unity object
    /// </summary>
    public static class JsonHelper
    {
        /// <summary>
        /// Expects an object whose Items field holds the array, the same shape ToJson writes.
        /// </summary>
        public static T[] FromJson<T>(string json)
        {
            Wrapper<T> wrapper = JsonUtility.FromJson<Wrapper<T>>(json);
            return wrapper.Items;
        }

        public static string ToJson<T>(T[] array)
        {
            Wrapper<T> wrapper = new Wrapper<T>();
            wrapper.Items = array;
            return JsonUtility.ToJson(wrapper);
        }

        public static string ToJson<T>(T[] array, bool prettyPrint)
        {
            Wrapper<T> wrapper = new Wrapper<T>();
            wrapper.Items = array;
            return JsonUtility.ToJson(wrapper, prettyPrint);
        }

        [Serializable]
        private class Wrapper<T>
        {
            public T[] Items;
        }
    }

    /// <summary>
    /// Static class containing list of games data read from json
    /// </summary>
    public class PromoWindowData
    {
        public static List<PromoWindowGameData> Games = new List<PromoWindowGameData>();
        /// <summary>
        /// Advanced by the in-game window on each showing to rotate through Games.
        /// </summary>
        public static int CurrentIdx = 0;
        /// <summary>
        /// Counts showings across every enable of the window and is compared against its show
        /// limit.
        /// </summary>
        public static int showCount = 0;

        public static readonly string BaseUrl = "https://promo-data.example/";
        public static readonly string DownloadUrl = "https://promo-data.example/game_data_android.json";
        public static readonly string ShopUrl = "market://details?id=";

        public static int ThisMinimumAge;
        public static string ThisAndroidBundleId;
        public static string ThisIosBundleId;
        /// <summary>
        /// Returns the Android id on every platform; the current-game filter compares against it.
        /// </summary>
        public static string ThisBundleId {
            get {
                return ThisAndroidBundleId;
            }
        }
    }
}
