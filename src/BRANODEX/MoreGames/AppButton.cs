/*
 * Makes a selectable UI element into a link to another app. A click and a submit both run
 * OnSubmit, which logs an analytics event and then either opens the app, when PluginManager
 * reports it installed, or shows its store page. Subclasses supply the id by overriding appId;
 * with the base empty id, only a log line is written.
 */
using BRANODEX.Utils;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

namespace BRANODEX.MoreGames
{
    public abstract class AppButton : Selectable, IPointerClickHandler, IUpdateSelectedHandler, ISubmitHandler
    {
        public static readonly float _focusTime = 0.25f;


        protected virtual string appId
        {
            get { return string.Empty; }
        }


        /// <summary>
        /// Asked anew on every read, so installing the app while the button is shown changes what
        /// the next submit does.
        /// </summary>
        private bool isInstalled
        {
            get { return PluginManager.AppIsInstalled(appId); }
        }

        public virtual void OnUpdateSelected(BaseEventData eventData)
        {
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            base.OnDeselect(eventData);
            // Resets any scaling left on the button when focus moves away.
            transform.localScale = Vector3.one;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // Pointer clicks share the submit path, so touch, mouse and keyboard or gamepad submit
            // behave the same.
            OnSubmit(eventData);
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            PluginManager.LogEvent("MoreGames DisplayStore", new Dictionary<string, string>() { { "appId", appId } });
            if (!isInstalled)
            {
                if (!string.IsNullOrEmpty(appId))
                {
					PluginManager.DisplayAppInStore(appId);
                }
                else
                {
                    PMLogger.Log("[Valvitix More Games] Was about to show app in the store, but the app id is null!");
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(appId))
                {
                    AndroidUtilitiesManager.Instance.OpenApp(appId);
                }
                else
                {
                    PMLogger.Log("[Valvitix More Games] Was about to open an app, but the app id is null!");
                }
            }
        }
    }
}
