/*
 * Downloads the promo catalogue at startup, filters it and fetches a poster for each game that
 * remains. Awake copies the inspector's bundle ids and minimum age into PromoWindowData, so the
 * filters in Start, which runs later, compare against them. Start waits for the JSON, replaces the
 * shared game list and drops entries the running app should not promote. It then loads posters one
 * at a time in list order and, after a one-second pause, optionally activates the in-game window.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;

namespace PromoWindow
{
    /// <summary>
    /// Promo window data parsing
    /// This should be instantiated as soon as possible when starting game
    /// </summary>
    public class PromoWindowDownload : MonoBehaviour
    {
        [SerializeField]
        private string myAndroidBundleId;
        [SerializeField]
        private string myIosBundleId;

        [SerializeField]
        private int myMinimumAge;

        [SerializeField]
        private bool showAfterDownload;

        [SerializeField]
        private PromoWindowInGame windowInGame;
        
        private void Awake()
        {
            PromoWindowData.ThisAndroidBundleId = myAndroidBundleId;
            PromoWindowData.ThisIosBundleId = myIosBundleId;
            PromoWindowData.ThisMinimumAge = myMinimumAge;
        }

        IEnumerator Start()
        {
            using (WWW www = new WWW(PromoWindowData.DownloadUrl))
            {
                yield return www;
                ParseJsonDataToList(www.text);
            }
            // Filtering runs before the image loop, so each image index points at an entry that
            // stays in the list.
            RemoveUnwantedElementsFromList();

            for (int i = 0; i < PromoWindowData.Games.Count; ++i)
            {
                // Waiting on each nested coroutine loads the posters one after another rather than
                // all at once.
                yield return StartCoroutine(DownloadImage(i));
            }
            yield return new WaitForSeconds(1);
            if (showAfterDownload)
            {
                windowInGame.gameObject.SetActive(true);
            }
        }

        private void ParseJsonDataToList(string jsonData)
        {
            try
            {
                // On a parse error the previous contents of Games are kept and only a log line is
                // written.
                PromoWindowData.Games = JsonHelper.FromJson<PromoWindowGameData>(jsonData).ToList();
            }
            catch (Exception)
            {
                Debug.Log("error converting json");
            }
        }

        private void RemoveUnwantedElementsFromList()
        {
            if (PromoWindowData.Games.Count > 0)
            {
                // Walks backwards so that a RemoveAt never shifts an element that has not been
                // visited yet.
                for (int i = PromoWindowData.Games.Count-1; i >= 0; --i)
                {
                    RemoveFromListIfAgeRestricted(i);
                    // Both checks use the same index; if the first one removed the last element, i
                    // is now past the end, and the second check logs the out-of-range case.
                    RemoveFromListIfItsCurrentGame(i);
                }
            }
        }

        private void RemoveFromListIfAgeRestricted(int i){
            try
            {
                // A game is kept only when its minimum age is at most this app's; with
                // ThisMinimumAge 12, a game marked 16 is removed and one marked 12 stays.
                if (PromoWindowData.Games[i].minimumAge > PromoWindowData.ThisMinimumAge)
                {
                    PromoWindowData.Games.RemoveAt(i);
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                Debug.Log("ArgumentOutOfRangeException, item already removed");
            }
        }

        private void RemoveFromListIfItsCurrentGame(int i)
        {
            try
            {
                // Entries that point at the running app itself, or that have an empty bundle id,
                // are not promoted.
                if (PromoWindowData.Games[i].bundleID.Equals(PromoWindowData.ThisBundleId) ||
                    PromoWindowData.Games[i].bundleID.Equals(string.Empty))
                {
                    PromoWindowData.Games.RemoveAt(i);
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                Debug.Log("ArgumentOutOfRangeException, item already removed");
            }
        }

        private IEnumerator DownloadImage(int i)
        {
            using (WWW www = new WWW(PromoWindowData.BaseUrl + PromoWindowData.Games[i].pictureName))
            {
                yield return www;
                // A failed download leaves the game without a poster rather than the error texture.
                if (string.IsNullOrEmpty(www.error))
                {
                    // Each read of www.texture makes a new texture, so it is read once. Uses the whole
                    // texture, with a centred pivot and 100 pixels per unit.
                    Texture2D texture = www.texture;
                    PromoWindowData.Games[i].sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100.0f);
                }
            }
        }
    }
}
