/*
 * Shows one promoted game each time the window is enabled, cycling through the shared list.
 * OnEnable hides the window again when no games are loaded yet or the session's show limit is
 * reached. Otherwise it fills the title and poster, then rewires the button to open the store
 * page, log a confirm and close.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PromoWindow
{
    /// <summary>
    /// Preview window to see games
    /// This window should be active when scene starts
    /// </summary>
    public class PromoWindowInGame : MonoBehaviour
    {
        [SerializeField]
        private Text title;
        [SerializeField]
        private Image gamePosterImage;
        [SerializeField]
        private Button downloadButton;

        [SerializeField]
        private int maxShowCount = 1;

        private void OnEnable()
        {
            if(PromoWindowData.Games.Count == 0 || PromoWindowData.showCount >= maxShowCount)
            {
                gameObject.SetActive(false);
                return;
            }

            try
            {
                // Post-increment and then modulo rotates through the list: with 3 games and
                // CurrentIdx 4, game 1 is shown and CurrentIdx becomes 5.
                var game = PromoWindowData.Games[PromoWindowData.CurrentIdx++ % PromoWindowData.Games.Count];
                title.text = game.title;
                gamePosterImage.sprite = game.sprite;
                // Clearing first keeps listeners from earlier showings from stacking up on the
                // button.
                downloadButton.onClick.RemoveAllListeners();
                downloadButton.onClick.AddListener(()=> {
                    Application.OpenURL(PromoWindowData.ShopUrl + game.bundleID);

                    OnPromoWindowConfirm();
                    gameObject.SetActive(false);
                });

                PromoWindowData.showCount++;
            }
            catch (System.NullReferenceException)
            {
                // A missing UI reference hides the window instead of leaving it half filled.
                gameObject.SetActive(false);
            }
        }

        public void OnPromoWindowConfirm(){
            AnalyticsMain.LogPromoWindowButton("Confirm");
        }
        
        public void OnPromoWindowCancel()
        {
            AnalyticsMain.LogPromoWindowButton("Cancel");
        }

    }
}
