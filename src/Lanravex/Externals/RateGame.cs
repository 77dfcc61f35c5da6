/*
 * Opens the Android store page for rating and reports success the next time the app resumes after
 * that click, using the same click-then-resume states as FacebookAndroid but kept per instance.
 */
using System;
using Lanravex.Data.Events;
using UnityEngine;

namespace Lanravex.Externals
{

    public class RateGame
    {
        private readonly string androidId;
        private readonly string iosId;

        private State state = State.IDLE;
        private Callback successCallback;

        /// <summary>
        /// Both ids must be non-null, because Trim is called on them.
        /// </summary>
        public RateGame(string androidId, string iosId)
        {
            this.androidId = androidId.Trim();
            this.iosId = iosId.Trim();
        }

        public void Rate(Callback successCallback)
        {
            this.successCallback = successCallback;

            state = State.CLICKED;

            Application.OpenURL("market://details?id=" + androidId);
        }

        public void OnApplicationPause(bool paused)
        {
            if (paused || state != State.CLICKED) return;

            successCallback?.Invoke();
            successCallback = null;
            state = State.IDLE;
        }

        private enum State
        {
            IDLE,
            CLICKED
        }
    }

}
