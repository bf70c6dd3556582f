/*
 * Plain JSON record for one promoted game; the sprite is left out of serialization and set after
 * download.
 */
using System;
using UnityEngine;

namespace PromoWindow
{
    [Serializable]
    public class PromoWindowGameData
    {
        public string title;
        public string bundleID;
        public string pictureName;

        public int minimumAge;
        [NonSerialized]
        public Sprite sprite;
    }
}
