/*
 * Connects Unity to Android media classes through a pause forwarder, a record of one native
 * player's state, and three AndroidJavaProxy listeners. Java calls these listeners when a player
 * finishes, when a pool sample loads, or when a player is prepared, and each one passes an integer
 * to its C# callback.
 */
using System;
using UnityEngine;

namespace PelviNia.AndroidNativeAudio
{
    public class ANAMusicBackgroundPause : MonoBehaviour
    {
        /// <summary>
        /// Forwards every pause and resume of the app to ANAMusic.OnApplicationPause.
        /// </summary>
        void OnApplicationPause(bool isPaused)
        {
            ANAMusic.OnApplicationPause(isPaused);
        }
    }

    public class AndroidMediaPlayer
    {
        public AndroidJavaObject AndroidJavaObject;

        public int ID;

        public bool PlayInBackground;

        public bool IsAllPaused;

        public bool WasPlaying;

        /// <summary>
        /// A new player starts with both pause flags cleared.
        /// </summary>
        public AndroidMediaPlayer(AndroidJavaObject androidJavaObject, int id, bool playInBackground)
        {
            this.AndroidJavaObject = androidJavaObject;
            this.ID = id;
            this.PlayInBackground = playInBackground;
            this.IsAllPaused = false;
            this.WasPlaying = false;
        }
    }

    public class OnCompletionListener : AndroidJavaProxy//https://developer.android.com/reference/android/media/MediaPlayer.OnCompletionListener
    {
        public Action<int> Callback;

        public OnCompletionListener(Action<int> callback) : base("android.media.MediaPlayer$OnCompletionListener")
        {
            this.Callback = callback;
        }

        /// <summary>
        /// AndroidJavaProxy dispatches calls by method name, so this name must match the Java
        /// interface method exactly even though it is private. The player is reported by its audio
        /// session id.
        /// </summary>
        private void onCompletion(AndroidJavaObject mediaPlayer)
        {
            Callback(mediaPlayer.Call<int>("getAudioSessionId"));
        }
    }

    public class OnLoadCompleteListener : AndroidJavaProxy//https://developer.android.com/reference/android/media/SoundPool.OnLoadCompleteListener
    {
        public Action<int> Callback;

        public OnLoadCompleteListener(Action<int> callback) : base("android.media.SoundPool$OnLoadCompleteListener")
        {
            this.Callback = callback;
        }

        /// <summary>
        /// The status argument is ignored, so the callback gets the sample id whether or not
        /// loading succeeded.
        /// </summary>
        private void onLoadComplete(AndroidJavaObject soundPool, int sampleId, int status)
        {
            Callback(sampleId);
        }
    }

    public class OnPreparedListener : AndroidJavaProxy//https://developer.android.com/reference/android/media/MediaPlayer.OnPreparedListener
    {
        public Action<int> Callback;

        public OnPreparedListener(Action<int> callback) : base("android.media.MediaPlayer$OnPreparedListener")
        {
            this.Callback = callback;
        }

        /// <summary>
        /// Like onCompletion, this reports the prepared player through its audio session id.
        /// </summary>
        private void onPrepared(AndroidJavaObject mediaPlayer)
        {
            Callback(mediaPlayer.Call<int>("getAudioSessionId"));
        }
    }

}
