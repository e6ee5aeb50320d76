/*
 * Fills one tile of the more-games list from a PMMGAppInfo. Set stores the id that the inherited
 * submit logic uses, writes the title, shows the HasApp or DontHaveApp child to match install
 * state, draws the rating stars and starts loading the icon by resource id. Loading goes through
 * static events on PMNewResourceManager, so the tile subscribes before asking, ignores results for
 * other ids, and unsubscribes on its own result or on destroy.
 */
using BRANODEX.Utils;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

namespace BRANODEX.MoreGames
{
    public class AppIcon : AppButton
    {
        public RawImage icon;
        public Image shadow;
        public Text appName;
        public Text price;
        public List<Image> stars = new List<Image>();

        private string _appid;
        private string currentRequestetdResource;
        public GameObject HasApp;

        public GameObject DontHaveApp;

        public static readonly float _focusedShadowAlpha = 0.5f;

        protected override string appId
        {
            get
            {
                return _appid;
            }
        }

        public override void OnUpdateSelected(BaseEventData eventData)
        {
            base.OnUpdateSelected(eventData);
        }

        protected override void Awake()
        {
            base.Awake();
            if (shadow != null)
            {
                // Hides the shadow at once; the true flag makes the fade ignore Time.timeScale.
                shadow.CrossFadeAlpha(0f, 0.01f, true);
            }
            // Both state objects are looked up by name under the first child, replacing anything
            // assigned in the inspector, so the prefab must keep that layout.
            HasApp = gameObject.transform.GetChild(0).FindChild("HasApp").gameObject;
            DontHaveApp = gameObject.transform.GetChild(0).FindChild("DontHaveApp").gameObject;
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);

            transform.localScale = Vector3.one;
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            base.OnDeselect(eventData);
        }

        public void Set(PMMGAppInfo pMMGAppInfo)
        {
            // A null info leaves the tile unchanged.
            if (pMMGAppInfo == null)
            {
                return;
            }
            _appid = pMMGAppInfo.appId;
            appName.text = pMMGAppInfo.title;
            RequestIconResource(pMMGAppInfo.iconInResources);
            if (!PluginManager.AppIsInstalled(_appid))
            {
                DontHaveApp.SetActive(true);
                HasApp.SetActive(false);
            }
            else
            {
                HasApp.SetActive(true);
                DontHaveApp.SetActive(false);
            }
            setStars(pMMGAppInfo.rating);
        }

        public bool IsAppInstalled()
        {
            return PluginManager.AppIsInstalled(_appid);
        }

        public void SetInstalledAppGraphics()
        {
            if (!IsAppInstalled())
            {
                DontHaveApp.SetActive(true);
                HasApp.SetActive(false);
            }
            else
            {
                HasApp.SetActive(true);
                DontHaveApp.SetActive(false);
            }
        }

        /// <summary>
        /// Reports the tile through AppIconFailed, the same call made when an icon fails to load,
        /// and then destroys its GameObject.
        /// </summary>
        public void AppWasInstalled(bool updateButton)
        {
            ValvitixMoreGamesWindowManager.Instance.AppIconFailed(this);
            Destroy(gameObject);
        }
        private void setStars(float rating)
        {
            Transform child = gameObject.transform.GetChild(0).FindChild("Stars");
            // A rating of zero or less hides the whole star row.
            if (rating <= 0)
            {
                child.gameObject.SetActive(false);
            }
            else
            {
                for (int i = 0; i < 5; i++)
                {
                    // Stars wholly below the rating are left as they are; only the star holding
                    // the fraction and those above it are changed.
                    if (rating < i + 1)
                    {
                        // The fill image for star i is the child at index i + 5 under Stars. For
                        // rating 4.5 only i = 4 gets here, and 4 - 4.5 is below 1, so fillAmount =
                        // 0.5; for rating 2.5, star i = 4 gives 4 - 2.5 = 1.5 and is emptied.
                        Image star = child.GetChild(i + 5).GetComponent<Image>();
                        if ((i - rating) >= 1)
                        {
                            star.fillAmount = 0;
                        }
                        else
                        {
                            star.fillAmount = rating - i;
                        }
                    }
                }
            }
        }

        private void RequestIconResource(string iconInResources)
        {
            currentRequestetdResource = iconInResources;
            // Subscribing before LoadResource means a result raised during that call is still
            // caught.
            PMNewResourceManager.ResourceLoadedEvent += OnIconLoaded;
            PMNewResourceManager.FailToLoadResourceEvent += OnIconFailed;
            PMNewResourceManager.LoadResource(currentRequestetdResource);
        }

        private void OnIconLoaded(Object data, string resourceId)
        {
            // The events are static and shared by all requests, so results for other ids are
            // ignored.
            if (resourceId != currentRequestetdResource)
            {
                return;
            }
            PMNewResourceManager.ResourceLoadedEvent -= OnIconLoaded;
            PMNewResourceManager.FailToLoadResourceEvent -= OnIconFailed;

            PMLogger.Log("[More Games] Loaded app icon: " + resourceId);

            if (icon != null)
            {
                // A non-texture asset leaves the texture null; nothing is reported to the window
                // manager when icon is unset.
                icon.texture = data as Texture2D;
                icon.enabled = true;
                ValvitixMoreGamesWindowManager.Instance.AppIconLoaded(this);
            }
        }

        private void OnIconFailed(string resourceId)
        {
            if (resourceId != currentRequestetdResource)
            {
                return;
            }
            PMNewResourceManager.ResourceLoadedEvent -= OnIconLoaded;
            PMNewResourceManager.FailToLoadResourceEvent -= OnIconFailed;

            PMLogger.Log("[More Games] Failed to load app icon: " + resourceId);

            ValvitixMoreGamesWindowManager.Instance.AppIconFailed(this);
        }

        protected override void OnDestroy()
        {
            // Removes the handlers if the tile is destroyed before its load finishes, so the
            // static events do not call into a destroyed object.
            PMNewResourceManager.ResourceLoadedEvent -= OnIconLoaded;
            PMNewResourceManager.FailToLoadResourceEvent -= OnIconFailed;
        }
    }
}
